/*
 * Runs one pooled enemy per instance. Init fills it from the GAME.et敵タイプ row for its type and sets
 * its starting velocity. After that, the caller drives Move, Shot, Draw and the hit and damage
 * methods each frame, and all of them act only while i使用中フラグ is 1. Damage sets the invincibility
 * and exploding flags, which Move then counts down or plays out. Each time the object drops out of
 * use here, the caller's ref i使用数 is decremented.
 */
namespace shooting {
	class ENEMY {

		/// <summary>
		/// Holds 1 while the instance is in use and 0 when it is free. Move, Shot, Draw and the hit
		/// methods check it first, and Init sets it to 1 so a free instance can be reused.
		/// </summary>
		public  int    i使用中フラグ  =   0;
		private float  fＸ    = 0.0f;
		private float  fＹ    = 0.0f;
		private float  f速度Ｘ  = 0.0f;
		private float  f速度Ｙ  = 0.0f;
		private int    iＨＰ  =   0;
		private int    iカウンタ = 0;

		private int    iタイプ  =   0;
		private int    i番号    =   0;
		private int    iＩＤ    =   0;
		private int    iＧＨ番号 =   0;

		private int    i移動タイプ =   0;
		private int    i弾タイプ  =   0;

		/// <summary>
		/// Counts grazes on this enemy. When it is destroyed, each graze adds one percent to the
		/// score multiplier.
		/// </summary>
		private int    i掠り数    =   0;

		/// <summary>
		/// Selects the bullet pattern Shot uses. It starts as i弾タイプ, and a boss overwrites it from
		/// iカウンタ.
		/// </summary>
		private int    i選択弾    =   0;
		private int    i弾カウンタ =   0;
		/// <summary>
		/// Advances once per shot fired. ShotType5 and ShotType6 read it so that successive shots
		/// differ.
		/// </summary>
		private int    i弾カウンタ２ =   0;

		private bool   b無敵フラグ = false;
		private int    i無敵カウンタ = 0;

		private bool   b掠りフラグ = false;
		private int    i掠りカウンタ = 0;

		private bool   bボスフラグ = false;
		/// <summary>
		/// Set only for a boss whose HP reached zero. While true, the enemy no longer moves by
		/// pattern, shoots, collides or takes damage, and Move plays the explosion sequence
		/// instead.
		/// </summary>
		private bool   b爆破中フラグ = false;
		private int    i爆破数 = 0;

		public ENEMY () {
		}

		public int GetValidFlag () {
			return this.i使用中フラグ;
		}

		public float GetX () {
			return this.fＸ;
		}

		public float GetY () {
			return this.fＹ;
		}

		public int GetGrahNumber () {
			return this.iＧＨ番号;
		}

		public bool GetInvincibleFlag () {
			return this.b無敵フラグ;
		}

		public int GetHP () {
			return this.iＨＰ;
		}

		public void Init (float wfＸ, float wfＹ, int wiタイプ, int wi番号, int wiＩＤ, float fＰＸ, float fＰＹ) {
			this.iタイプ = wiタイプ;
			this.bボスフラグ = false;
			// Type 15 is the only type given the boss flag: multi-burst death, timed pattern
			// switching, and setting the clear flag on removal.
			if (this.iタイプ == 15) {
				this.bボスフラグ = true;
			}
			this.i使用中フラグ = 1;
			this.fＸ = wfＸ;
			this.fＹ = wfＹ;
			this.iＨＰ = GAME.et敵タイプ [this.iタイプ].iＨＰ;
			this.iＧＨ番号 = GAME.et敵タイプ [this.iタイプ].iＧＨ番号;
			this.i移動タイプ = GAME.et敵タイプ [this.iタイプ].i移動タイプ;
			this.i弾タイプ = GAME.et敵タイプ [this.iタイプ].i弾タイプ;

			// Must run after fＸ and fＹ are set, because MoveInitType2 aims from the current
			// position.
			switch (this.i移動タイプ) {
			case 0: case 1: case 4: case 5: case 8: case 10:
			this.MoveInitType1 ();
			break;
			case 2: case 3: case 6: case 7: case 9:
			this.MoveInitType2 (fＰＸ, fＰＹ);
			break;
			}
			this.i番号 = wi番号;
			this.iＩＤ = wiＩＤ;

			// Every per-life counter and flag is reset here because instances are reused.
			this.i掠り数 = 0;
			this.iカウンタ = 0;
			this.i選択弾 = this.i弾タイプ;
			this.i弾カウンタ = 0;
			this.i弾カウンタ２ = 0;
			this.b無敵フラグ = false;
			this.i無敵カウンタ = 0;
			this.b掠りフラグ = false;
			this.i掠りカウンタ = 0;
			this.b爆破中フラグ = false;
			this.i爆破数 = 0;
		}

		private void MoveInitType1 () {
			this.f速度Ｘ = -GAME.FＥ速度 [this.i移動タイプ];
			this.f速度Ｙ = 0.0f;
		}
		/// <summary>
		/// Aims a constant velocity at the target point given at spawn. For example, a target
		/// straight below gives an angle of π/2, so all the speed goes into f速度Ｙ.
		/// </summary>
		private void MoveInitType2 (float fＰＸ, float fＰＹ) {
			double wk角度 = 0.0;

			wk角度 = System.Math.Atan2 (fＰＹ - this.fＹ, fＰＸ - this.fＸ);
			this.f速度Ｘ = (float)System.Math.Cos (wk角度) * GAME.FＥ速度 [this.i移動タイプ];
			this.f速度Ｙ = (float)System.Math.Sin (wk角度) * GAME.FＥ速度 [this.i移動タイプ];
		}

		public void Move (ref int i処理数, ref int i使用数) {
			if (this.i使用中フラグ == 1) {
				if (this.b爆破中フラグ) {
					// Roughly every fifth call while exploding, the enemy drifts 3 units along Y
					// and spawns an explosion at a random point within its real half-size box.
					if (this.iカウンタ % 5 == 0) {
						this.fＹ += 3.0f;
						GAME.ExposionAdd ((int)this.fＸ - GAME.IＥ実ＨサイズＸ [this.iＧＨ番号] + DxLibDLL.DX.GetRand (2 * GAME.IＥ実ＨサイズＸ [this.iＧＨ番号]), (int)this.fＹ - GAME.IＥ実ＨサイズＹ [this.iＧＨ番号] + DxLibDLL.DX.GetRand (2 * GAME.IＥ実ＨサイズＹ [this.iＧＨ番号]), GAME.IＥ爆破タイプ [this.iＧＨ番号]);
						this.i爆破数++;
						// After the 51st burst the instance is freed, and a boss also sets
						// GAME.bクリアフラグ.
						if (this.i爆破数 > 50) {
							this.i使用中フラグ = 0;
							i使用数--;
							if (this.bボスフラグ == true) {
								GAME.bクリアフラグ = true;
							}
						}
					}
				} else {
					switch (this.i移動タイプ) {
					case 0: case 1: case 2: case 3:
					this.MoveType1 ();
					break;
					case 4: case 5: case 6: case 7:
					this.MoveType2 ();
					break;
					case 8: case 9:
					this.MoveType3 ();
					break;
					case 10:
					this.MoveType4 ();
					break;
					}
				}
				// Invincibility lasts about GAME.IＥ最大無敵カウンタ calls, counted from the moment Damage
				// resets the counter to 0.
				if (this.b無敵フラグ == true) {
					if (this.i無敵カウンタ >= GAME.IＥ最大無敵カウンタ) {
						this.i無敵カウンタ = 0;
						this.b無敵フラグ = false;
					}
					this.i無敵カウンタ++;
				}
				this.iカウンタ++;
				// iカウンタ cycles from 0 up to one below IＥ最大カウンタ for the move type, so every phase
				// and timing test based on it repeats.
				if (this.iカウンタ >= GAME.IＥ最大カウンタ [this.i移動タイプ]) {
					this.iカウンタ = 0;
				}
				if (this.b掠りフラグ == true) {
					this.i掠りカウンタ++;
					if (this.i掠りカウンタ > GAME.IＥ掠り最大カウンタ) {
						this.b掠りフラグ = false;
						this.i掠りカウンタ = 0;
					}
				}
				// The flag check avoids a second decrement when the explosion sequence already
				// freed the instance in this call. Removal needs the sprite box to be wholly past
				// the screen by more than I消去余裕幅.
				if (this.i使用中フラグ == 1 && (this.fＸ + GAME.IＥＨサイズＸ [this.iＧＨ番号] < -GAME.I消去余裕幅 || this.fＸ - GAME.IＥＨサイズＸ [this.iＧＨ番号] > GAME.I画面幅 + GAME.I消去余裕幅 || this.fＹ + GAME.IＥＨサイズＹ [this.iＧＨ番号] < -GAME.I消去余裕幅 || this.fＹ - GAME.IＥＨサイズＹ [this.iＧＨ番号] > GAME.I画面高 + GAME.I消去余裕幅)) {
					this.i使用中フラグ = 0;
					i使用数--;
				}
				// Counts each active object processed, for the caller.
				i処理数++;
			}
		}
		private void MoveType1 () {
			this.fＸ += this.f速度Ｘ;
			this.fＹ += this.f速度Ｙ;
		}
		/// <summary>
		/// Moves in a straight line but negates both velocity components whenever X is below 50.
		/// </summary>
		private void MoveType2 () {
			if (this.fＸ < 50.0f) {
				this.f速度Ｘ = -this.f速度Ｘ;
				this.f速度Ｙ = -this.f速度Ｙ;
			}
			this.fＸ += this.f速度Ｘ;
			this.fＹ += this.f速度Ｙ;
		}
		/// <summary>
		/// Moves only in the first half of each iカウンタ cycle and holds still in the second. With a
		/// cycle of 120, it moves on counts 0 to 59.
		/// </summary>
		private void MoveType3 () {
			if (this.iカウンタ < GAME.IＥ最大カウンタ [this.i移動タイプ]/2) {
				this.fＸ += this.f速度Ｘ;
				this.fＹ += this.f速度Ｙ;
			}
		}
		/// <summary>
		/// Behaves in phases by iカウンタ. Below 120 it advances but stops at the side edge it is
		/// heading for, and from 120 to 899 it holds still. From 900 to 1799 the speeds are applied
		/// crosswise, so negating f速度Ｘ at the top or bottom edge makes it bounce vertically. After
		/// that it bounces between the left and right edges.
		/// </summary>
		private void MoveType4 () {
			if (this.iカウンタ < 1 * 120) {
				if ((this.f速度Ｘ < 0 && this.fＸ > GAME.IＥ実半径 [this.iＧＨ番号]) || (this.f速度Ｘ > 0 && this.fＸ < GAME.I画面幅 - GAME.IＥ実半径 [this.iＧＨ番号])) {
					this.fＸ += this.f速度Ｘ;
					this.fＹ += this.f速度Ｙ;
				}
			} else if (this.iカウンタ < 3 * 120) {
			} else if (this.iカウンタ < 900) {
			} else if (this.iカウンタ < 1800) {
				if (this.fＹ < GAME.IＥ実半径 [this.iＧＨ番号] || this.fＹ > GAME.I画面高 - GAME.IＥ実半径 [this.iＧＨ番号]) {
					this.f速度Ｘ = -this.f速度Ｘ;
				}
				this.fＸ += this.f速度Ｙ;
				this.fＹ += this.f速度Ｘ;
			} else {
				if (this.fＸ < GAME.IＥ実半径 [this.iＧＨ番号] || this.fＸ > GAME.I画面幅 - GAME.IＥ実半径 [this.iＧＨ番号]) {
					this.f速度Ｘ = -this.f速度Ｘ;
				}
				this.fＸ += this.f速度Ｘ;
				this.fＹ += this.f速度Ｙ;
			}
		}

		public void Shot (float fＰＸ, float fＰＹ) {
			if (this.i使用中フラグ == 1 && this.b爆破中フラグ == false) {
				// The boss picks pattern 4, then 5, then 3 by iカウンタ. From 2400 on it keeps the
				// last pattern chosen.
				if (this.bボスフラグ == true) {
					if (this.iカウンタ < 360) {
						this.i選択弾 = 4;
					} else if (this.iカウンタ < 1800) {
						this.i選択弾 = 5;
					} else if (this.iカウンタ < 2400) {
						this.i選択弾 = 3;
					}
				}
				// Fires when i弾カウンタ reaches the pattern's IＥ弾最大カウンタ. The reset to 0 followed by
				// the increment below gives one shot every that many calls; for example, a value
				// of 10 fires on every tenth call.
				if (this.i弾カウンタ >= GAME.IＥ弾最大カウンタ [this.i選択弾]) {
					switch (this.i選択弾) {
					case 0:
						this.ShotType1 (fＰＸ, fＰＹ);
						break;
					case 1:
						this.ShotType2 (fＰＸ, fＰＹ);
						break;
					case 2:
						this.ShotType3 (fＰＸ, fＰＹ);
						break;
					case 3:
						this.ShotType4 (fＰＸ, fＰＹ);
						break;
					case 4:
						this.ShotType5 (fＰＸ, fＰＹ);
						break;
					case 5:
						this.ShotType6 (fＰＸ, fＰＹ);
						break;
					}
					this.i弾カウンタ = 0;
					// The pattern reads i弾カウンタ２ before this step. With a limit of 3, successive
					// shots see 0, 1, 2, 3 and then 1, 2, 3 repeating.
					if (this.i弾カウンタ２ >= GAME.IＥ弾最大カウンタ２ [this.i選択弾]) {
						this.i弾カウンタ２ = 0;
					}
					this.i弾カウンタ２++;
				}
				this.i弾カウンタ++;
			}
		}
		/// <summary>
		/// Takes the first free slot in GAME.es弾 by linear scan. When all GAME.IＥ弾最大上限 slots are
		/// busy, the bullet is dropped and nothing is counted.
		/// </summary>
		private void ShotAdd (float wfＸ, float wfＹ, double wd角度, float wf速度) {
			int i;

			for (i = 0; i < GAME.IＥ弾最大上限; i++) {
				if (GAME.es弾 [i].GetValidFlag () == 0) {
					break;
				}
			}
			if (i < GAME.IＥ弾最大上限) {
				GAME.es弾 [i].Init (wfＸ, wfＹ, wd角度, wf速度, this.i選択弾, this.i番号, this.iＩＤ);
				GAME.iＥ弾使用数++;
			}
		}
		/// <summary>
		/// Fires one bullet at angle π, whatever the target position.
		/// </summary>
		private void ShotType1 (float fＰＸ, float fＰＹ) {
			double dwk角度 = 0.0;

			dwk角度 = System.Math.PI;
			this.ShotAdd (this.fＸ, this.fＹ, dwk角度, GAME.FＥ弾速度 [this.i選択弾]);
		}
		private void ShotType2 (float fＰＸ, float fＰＹ) {
			double dwk角度 = 0.0;

			dwk角度 = System.Math.Atan2 (fＰＹ - this.fＹ, fＰＸ - this.fＸ);
			this.ShotAdd (this.fＸ, this.fＹ, dwk角度, GAME.FＥ弾速度 [this.i選択弾]);
		}
		/// <summary>
		/// Fires three bullets: one aimed at the target and one 15 degrees to each side.
		/// </summary>
		private void ShotType3 (float fＰＸ, float fＰＹ) {
			double dwk角度 = 0.0;
			double dwk角度差 = 0.0;

			dwk角度 = System.Math.Atan2 (fＰＹ - this.fＹ, fＰＸ - this.fＸ);
			dwk角度差 = 15 * System.Math.PI / 180;
			this.ShotAdd (this.fＸ, this.fＹ, dwk角度 - dwk角度差, GAME.FＥ弾速度 [this.i選択弾]);
			this.ShotAdd (this.fＸ, this.fＹ, dwk角度, GAME.FＥ弾速度 [this.i選択弾]);
			this.ShotAdd (this.fＸ, this.fＹ, dwk角度 + dwk角度差, GAME.FＥ弾速度 [this.i選択弾]);
		}
		/// <summary>
		/// Fires twelve bullets 30 degrees apart, a full ring starting at the aimed angle.
		/// </summary>
		private void ShotType4 (float fＰＸ, float fＰＹ) {
			double dwk角度 = 0.0;
			double dwk角度差 = 0.0;

			dwk角度 = System.Math.Atan2 (fＰＹ - this.fＹ, fＰＸ - this.fＸ);
			dwk角度差 = 30 * System.Math.PI / 180;
			for (int i = 0; i < 12; i++) {
				this.ShotAdd (this.fＸ, this.fＹ, dwk角度 + (i * dwk角度差), GAME.FＥ弾速度 [this.i選択弾]);
			}
		}
		/// <summary>
		/// Fires one bullet that rotates by 30 degrees and gains 0.3 speed per i弾カウンタ２ step. At
		/// step 2 it is 60 degrees off aim and 0.6 faster.
		/// </summary>
		private void ShotType5 (float fＰＸ, float fＰＹ) {
			double dwk角度 = 0.0;
			double dwk角度差 = 0.0;

			dwk角度 = System.Math.Atan2 (fＰＹ - this.fＹ, fＰＸ - this.fＸ);
			dwk角度差 = System.Math.PI * this.i弾カウンタ２ * 30 / 180;
			this.ShotAdd (this.fＸ, this.fＹ, dwk角度 + dwk角度差, GAME.FＥ弾速度 [this.i選択弾] + 0.3f * this.i弾カウンタ２);
		}
		/// <summary>
		/// Fires only while i弾カウンタ２ is within 0–30 or 60–90. In the first range it fires at angle
		/// π, and in the second it aims at the target. A boss fires from 50 units further along Y
		/// and aims from that point.
		/// </summary>
		private void ShotType6 (float fＰＸ, float fＰＹ) {
			double dwk角度 = 0.0;
			float f移動Ｙ = 0.0f;

			if ((this.i弾カウンタ２ >= 0 && this.i弾カウンタ２ <= 30) || (this.i弾カウンタ２ >= 60 && this.i弾カウンタ２ <= 90)) {
				if (this.bボスフラグ == true) {
					f移動Ｙ = 50.0f;
				}
				if (this.i弾カウンタ２ >= 0 && this.i弾カウンタ２ <= 30) {
					dwk角度 = System.Math.PI;
				} else {
					dwk角度 = System.Math.Atan2 (fＰＹ - (this.fＹ + f移動Ｙ), fＰＸ - this.fＸ);
				}
				this.ShotAdd (this.fＸ, this.fＹ + f移動Ｙ, dwk角度, GAME.FＥ弾速度 [this.i選択弾]);
			}
		}

		/// <summary>
		/// Runs a circle test against the real radius, which is skipped while exploding.
		/// </summary>
		public bool HitCheck (float wfＸ, float wfＹ, int wi半径, ref int i使用数) {
			if (this.i使用中フラグ == 1 && this.b爆破中フラグ == false) {
				if (FUNC.HitCheckCC (wfＸ, wfＹ, wi半径, this.fＸ, this.fＹ, GAME.IＥ実半径 [this.iＧＨ番号])) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Runs a circle test against the graze radius. A hit adds one graze and blocks further
		/// grazes until Move clears b掠りフラグ after IＥ掠り最大カウンタ calls.
		/// </summary>
		public bool GrazeCheck (float wfＸ, float wfＹ, int wi半径, ref int i使用数) {
			if (this.i使用中フラグ == 1 && this.b掠りフラグ == false && this.b爆破中フラグ == false) {
				if (FUNC.HitCheckCC (wfＸ, wfＹ, wi半径, this.fＸ, this.fＹ, GAME.IＥ掠半径 [this.iＧＨ番号])) {
					this.GrazeUp (this.iＩＤ);
					this.b掠りフラグ = true;
					this.i掠りカウンタ = 0;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Has no effect while invincible, so each accepted hit is followed by a window with no
		/// damage.
		/// </summary>
		public void Damage (int iダメージ, ref int i使用数) {
			if (this.i使用中フラグ == 1 && this.b無敵フラグ == false && this.b爆破中フラグ == false) {
				this.iＨＰ -= iダメージ;
				if (this.iＨＰ <= 0) {
					this.iＨＰ = 0;

					// Works in hundredths. For example, 5 grazes give 105, so the award is the
					// base score times 105/100.
					int iスコア倍率 = (int)System.Math.Round((1.0+0.01*i掠り数)*100);
					GAME.ScoreAdd (GAME.IＥスコア [this.iＧＨ番号] * iスコア倍率 / 100);
					if(this.i掠り数 > 0){
						string sScore = iスコア倍率.ToString ();
						// Inserts a point before the last two digits, so 105 shows as ×1.05. With
						// at least one graze the value is 101 or more, so there are always three
						// or more digits.
						string sScoreDisplay = "×" + sScore.Substring (0, sScore.Length - 2) + "." + sScore.Substring (sScore.Length - 2, 2);
						GAME.PopAdd ((int)this.fＸ, (int)this.fＹ, sScoreDisplay, DxLibDLL.DX.GetColor(127, 255, 255));
					}
					// A normal enemy is freed at once. A boss enters the explosion state and is
					// freed later by Move.
					if (this.bボスフラグ == false) {
						GAME.ExposionAdd ((int)this.fＸ, (int)this.fＹ, GAME.IＥ爆破タイプ [this.iＧＨ番号]);
						this.i使用中フラグ = 0;
						i使用数--;
						GAME.iＰ撃破数++;
					} else {
						this.b爆破中フラグ = true;
					}
				} else {
					GAME.DamageAdd ((int)this.fＸ, (int)this.fＹ, iダメージ);
				}
				// Set after every accepted hit, including the killing one.
				this.b無敵フラグ = true;
				this.i無敵カウンタ = 0;

				DxLibDLL.DX.PlaySoundMem (GAME.iＳＥＳＨ [8], DxLibDLL.DX.DX_PLAYTYPE_BACK);
			}
		}
		public void GrazeUp (int wiＩＤ) {
			// Counts a graze only while active and only when the ID matches this enemy's.
			if (this.i使用中フラグ == 1 && this.iＩＤ == wiＩＤ) {
				this.i掠り数++;
			}
		}

		public void Draw (ref int i処理数) {
			int iアニメ = 0;

			if (this.i使用中フラグ == 1) {
				// A boss uses image frame 1 strictly between counts 360 and 1800 or while
				// exploding, and frame 0 otherwise.
				if (this.bボスフラグ == true && ((this.iカウンタ > 360 && this.iカウンタ < 1800) ||this.b爆破中フラグ == true)) {
					iアニメ = 1;
				}
				// Draws at half transparency while invincible. The blend mode is restored right
				// after the draw so later draws are unaffected.
				if (this.b無敵フラグ == true) {
					DxLibDLL.DX.SetDrawBlendMode (DxLibDLL.DX.DX_BLENDMODE_ALPHA, 127);
				}
				// The sprite's top-left is the centre minus IＥＨサイズ, shifted along Y by IマップベースＹ.
				DxLibDLL.DX.DrawGraph ((int)(this.fＸ - GAME.IＥＨサイズＸ [this.iＧＨ番号]), GAME.IマップベースＹ + (int)(this.fＹ - GAME.IＥＨサイズＹ [this.iＧＨ番号]), GAME.i敵ＧＨ [this.iＧＨ番号, iアニメ], DxLibDLL.DX.TRUE);
				if (this.b無敵フラグ == true) {
					DxLibDLL.DX.SetDrawBlendMode (DxLibDLL.DX.DX_BLENDMODE_NOBLEND, 0);
				}
				i処理数++;
			}
		}
	}
}
