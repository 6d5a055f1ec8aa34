/*
 * Runs one pooled explosion effect. Init claims the instance and plays a sound, and Explode counts
 * its lifetime and frees it at GAME.I爆破最大カウンタ for its type. Draw shows the matching frame centred
 * on its point.
 */
namespace shooting {
	class EXPLOSION {

		public int       i使用中フラグ       = 0;
		private int      iＸ           = 0;
		private int      iＹ           = 0;
		private int      iタイプ          = 0;
		private int      iカウンタ         = 0;

		public EXPLOSION () {
		}

		public int GetValidFlag () {
			return this.i使用中フラグ;
		}

		public int GetMyType () {
			return this.iタイプ;
		}

		public void Init (int wiＸ, int wiＹ, int wiタイプ) {
			this.iタイプ = wiタイプ;
			this.i使用中フラグ  = 1;
			this.iＸ = wiＸ;
			this.iＹ = wiＹ;
			this.iカウンタ = 0;

			DxLibDLL.DX.PlaySoundMem (GAME.iＳＥＳＨ [6], DxLibDLL.DX.DX_PLAYTYPE_BACK);
		}

		public void Explode (ref int i処理数, ref int i使用数) {
			if (this.i使用中フラグ == 1) {
				this.iカウンタ++;
				if (this.iカウンタ >= GAME.I爆破最大カウンタ [this.iタイプ]) {
					this.i使用中フラグ = 0;
					i使用数--;
				}
				i処理数++;
			}
		}

		public void Draw (ref int i処理数) {
			int i爆破アニメ = 0;

			if (this.i使用中フラグ == 1) {
				// The frame advances every 10 ticks, so a count of 25 shows frame 2.
				i爆破アニメ = this.iカウンタ / 10;
				DxLibDLL.DX.DrawGraph (this.iＸ - GAME.IＥＸＨサイズＸ [this.iタイプ], GAME.IマップベースＹ + (this.iＹ - GAME.IＥＸＨサイズＹ [this.iタイプ]), GAME.i爆破ＧＨ [this.iタイプ, i爆破アニメ], DxLibDLL.DX.TRUE);
				i処理数++;
			}
		}
	}
}
