/*
 * Runs one pooled floating text. Init sets the text, colour and point, Move raises it one unit per
 * call and frees it after GAME.Iポップ最大カウンタ calls, and Draw prints it offset by GAME.IマップベースＹ.
 */
namespace shooting {
	class POP {

		public int   i使用中フラグ    = 0;
		private int  iＸ   = 0;
		private int  iＹ   = 0;
		private string  s文字 = string.Empty;
		private int  i色   =   0;
		private int  iカウンタ = 0;

		public POP () {
		}

		public int GetValidFlag () {
			return this.i使用中フラグ;
		}

		public void Init (int wiＸ, int wiＹ, string ws文字, int wi色) {
			this.i使用中フラグ  = 1;
			this.iＸ = wiＸ;
			this.iＹ = wiＹ;
			this.s文字 = ws文字;
			this.i色 = wi色;
			this.iカウンタ = 0;
		}

		public void Move (ref int i処理数, ref int i使用数) {
			if (this.i使用中フラグ == 1) {
				this.iＹ -= 1;
				this.iカウンタ++;
				if (this.iカウンタ >= GAME.Iポップ最大カウンタ) {
					this.i使用中フラグ = 0;
					i使用数--;
				}
				i処理数++;
			}
		}

		public void Draw (ref int i処理数) {
			if (this.i使用中フラグ == 1) {
				DxLibDLL.DX.DrawString (this.iＸ, GAME.IマップベースＹ + this.iＹ, this.s文字, this.i色);
				i処理数++;
			}
		}
	}
}
