/*
 * Pooled, per-frame game objects: player shots, bombs, enemy shots and floating damage numbers.
 * Each object is idle until Init sets its in-use flag to 1. Move then advances it one frame and
 * Draw renders it through DxLib, and each call adds 1 to the caller's processed count. When Move
 * or a hit check retires an object, it clears the flag and decrements the caller's in-use count
 * through ref. Sizes, speeds and graphics come from GAME tables indexed by the object's type.
 */
using System;
using System.Windows.Forms;
using DxLibDLL;

namespace shooting
{
	class PSHOT
	{
		public int i使用中フラグ = 0;
		float fＸ = 0;
		float fＹ = 0;
		float f速度Ｘ = 0;
		float f速度Ｙ = 0;
		int i耐久度 = 0;
		int iカウンタ = 0;
		int iタイプ = 0;

		public PSHOT()
		{
		}

		public int GetValidFlag() { return i使用中フラグ; }
		public int GetMyType() { return iタイプ; }
		/// <summary>
		/// Type 2 starts at the given X but at Y 0, with equal X and Y speeds, so it moves
		/// diagonally. Type 0 takes the up/down flag itself as its vertical speed. Any other type
		/// moves horizontally only. The sound played is index 2 + type.
		/// </summary>
		public void Init(float fＰＸ, float fＰＹ, int i入力タイプ, int i上下フラグ)
		{
			this.iタイプ = i入力タイプ;
			i使用中フラグ = 1;
			if (this.iタイプ == 2)
			{
				fＸ = fＰＸ;
				fＹ = 0;
				f速度Ｘ = GAME.FＰ弾速度[this.iタイプ];
				f速度Ｙ = GAME.FＰ弾速度[this.iタイプ];
			}
			else
			{
				fＸ = fＰＸ;
				fＹ = fＰＹ;
				f速度Ｘ = GAME.FＰ弾速度[this.iタイプ];
				if (this.iタイプ == 0)
				{
					f速度Ｙ = i上下フラグ;
				}
				else
				{
					f速度Ｙ = 0;
				}
			}
			i耐久度 = GAME.IＰ弾耐久度[this.iタイプ];
			iカウンタ = 0;
			DX.PlaySoundMem(GAME.iＳＥＳＨ[2 + this.iタイプ], DX.DX_PLAYTYPE_BACK);
		}

		public void Move(ref int i処理数, ref int i使用数)
		{
			if (i使用中フラグ == 1) {
				fＸ = fＸ + f速度Ｘ;
				fＹ = fＹ + f速度Ｙ;
				iカウンタ = iカウンタ + 1;
				// Retires the shot once its half-size box lies wholly beyond the screen width plus
				// the margin, or beyond 0..380 plus the margin, on any side.
				if ((fＸ + GAME.IＰ弾ＨサイズＸ[iタイプ] < -GAME.I消去余裕幅 || fＸ - GAME.IＰ弾ＨサイズＸ[iタイプ] > GAME.I画面幅 + GAME.I消去余裕幅) || (fＹ + GAME.IＰ弾ＨサイズＹ[iタイプ] < -GAME.I消去余裕幅 || fＹ - GAME.IＰ弾ＨサイズＹ[iタイプ] > 380 + GAME.I消去余裕幅))
				{
					i使用中フラグ = 0;
					i使用数 = i使用数 - 1;
				}
				i処理数 = i処理数 + 1;
			}
		}

		public void Draw(ref int i処理数)
		{
			int iアニメ = 0;

			if (i使用中フラグ == 1) {
				// Alternates between frames 0 and 1 every 3 ticks, so counters 0–2 give 0, 3–5
				// give 1 and 6–8 give 0. The % 10 step does not change the parity.
				iアニメ = iカウンタ / 3 % 10 % 2;
				// The stored position is the centre, so half the size is subtracted to get the
				// top-left corner, and Y is shifted by the map base.
				DX.DrawGraph((int)fＸ - GAME.IＰ弾ＨサイズＸ[iタイプ], GAME.IマップベースＹ + (int)fＹ - GAME.IＰ弾ＨサイズＹ[iタイプ], GAME.iＰ弾ＧＨ[iタイプ, iアニメ], DX.TRUE);
				i処理数 = i処理数 + 1;
			}
		}

		/// <summary>
		/// Type 1 tests with rectangles. Every other type tests with circles, using the target's
		/// radius.
		/// </summary>
		public bool HitCheck(float wfＸ, float wfＹ, int wiＨサイズＸ, int wiＨサイズＹ, int wi半径, ref int i使用数)
		{
			if (iタイプ == 1)
			{
				return HitCheck(wfＸ, wfＹ, wiＨサイズＸ, wiＨサイズＹ, ref i使用数);
			}
			else
			{
				return HitCheck(wfＸ, wfＹ, wi半径, ref i使用数);
			}
		}

		public bool HitCheck(float wfＸ, float wfＹ, int wiＨサイズＸ, int wiＨサイズＹ, ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				if (FUNC.HitCheckRR(wfＸ, wfＹ, wiＨサイズＸ, wiＨサイズＹ, fＸ, fＹ, GAME.IＰ弾実ＨサイズＸ[iタイプ], GAME.IＰ弾実ＨサイズＹ[iタイプ]) == true)
				{
					// Each hit uses up one point of durability. The shot reports true even on the
					// hit that retires it.
					i耐久度--;
					if (i耐久度 <= 0)
					{
						i使用中フラグ = 0;
						i使用数--;
					}
					return true;
				}
			}
			return false;
		}

		public bool HitCheck(float wfＸ, float wfＹ, int wi半径, ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				if (FUNC.HitCheckCC(wfＸ, wfＹ, wi半径, fＸ, fＹ, GAME.IＰ弾実半径[iタイプ]) == true)
				{
					i耐久度--;
					if (i耐久度 <= 0)
					{
						i使用中フラグ = 0;
						i使用数--;
					}
					return true;
				}
			}
			return false;
		}
	}

	class BOMB
	{
		public int i使用中フラグ = 0;
		float fＸ = 0;
		float fＹ = 0;
		int i半径 = 0;
		int i最大半径 = 0;
		int i攻撃力 = 0;
		int iカウンタ = 0;

		public BOMB()
		{
		}

		public int GetValidFlag() { return i使用中フラグ; }
		public float GetX() { return fＸ; }
		public float GetY() { return fＹ; }
		public int GetRadius() { return i半径; }
		public int GetAtack() { return i攻撃力; }
		public void Init(float fＰＸ, float fＰＹ, int iＭＰ)
		{
			i使用中フラグ = 1;
			fＸ = fＰＸ;
			fＹ = fＰＹ;
			i半径 = 0;
			// Both values scale with the MP spent. For example, 600 gives a maximum radius of 100
			// and an attack of 12.
			i最大半径 = iＭＰ / 6;
			i攻撃力 = iＭＰ / 50;
			iカウンタ = 0;
			DX.PlaySoundMem(GAME.iＳＥＳＨ[9], DX.DX_PLAYTYPE_BACK);
		}

		public void Move(ref int i処理数, ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				// With a maximum of 100 the radius reaches 100 after 25 moves, and the 26th move
				// (104) retires the bomb.
				i半径 = i半径 + 4;
				if (i半径 > i最大半径)
				{
					i使用中フラグ = 0; i使用数--;
				}
				iカウンタ = iカウンタ + 1;

				i処理数 = i処理数 + 1;
			}
		}

		public void Draw(ref int i処理数)
		{
			if (i使用中フラグ == 1)
			{
				// Drawn at scale radius/150 and rotated 15 degrees.
				DX.DrawRotaGraph((int)fＸ, GAME.IマップベースＹ + (int)fＹ, i半径 / 150.0, 15.0 / 180.0 * Math.PI, GAME.iボムＧＨ[0], DX.TRUE, DX.FALSE);
				i処理数 = i処理数 + 1;
			}
		}
	}

	class ESHOT
	{
		public int i使用中フラグ = 0;
		float fＸ = 0;
		float fＹ = 0;
		float f速度Ｘ = 0;
		float f速度Ｙ = 0;
		int iカウンタ = 0;
		bool b掠りフラグ = false;
		int i掠りカウンタ = 0;
		int iタイプ = 0;
		int iＥ番号 = 0;
		int iＥＩＤ = 0;

		public ESHOT()
		{
		}

		public int GetValidFlag() { return i使用中フラグ; }
		public int GetMyType() { return iタイプ; }

		public void Init(float wfＸ, float wfＹ, double wd角度, float wf速度, int wiタイプ, int wi番号, int wiＩＤ)
		{
			i使用中フラグ = 1;

			iタイプ = wiタイプ;
			fＸ = wfＸ;
			fＹ = wfＹ;
			// The angle is in radians and splits the speed into per-frame X and Y steps.
			f速度Ｘ = (float)Math.Cos(wd角度) * wf速度;
			f速度Ｙ = (float)Math.Sin(wd角度) * wf速度;
			iカウンタ = 0;
			b掠りフラグ = false;
			i掠りカウンタ = 0;
			iＥ番号 = wi番号;
			iＥＩＤ = wiＩＤ;
		}

		public void Move(ref int i処理数, ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				fＸ = fＸ + f速度Ｘ;
				fＹ = fＹ + f速度Ｙ;
				iカウンタ = iカウンタ + 1;

				// After a graze the shot cannot be grazed again until this counter passes the
				// maximum, which re-arms it.
				if (b掠りフラグ)
				{
					i掠りカウンタ = i掠りカウンタ + 1;
					if (i掠りカウンタ > GAME.IＥ弾掠り最大カウンタ)
					{
						b掠りフラグ = false;
						i掠りカウンタ = 0;
					}
				}

				if ((fＸ + GAME.IＥ弾ＨサイズＸ[iタイプ] < -GAME.I消去余裕幅 || fＸ - GAME.IＥ弾ＨサイズＸ[iタイプ] > GAME.I画面幅 + GAME.I消去余裕幅) || (fＹ + GAME.IＥ弾ＨサイズＹ[iタイプ] < -GAME.I消去余裕幅 || fＹ - GAME.IＥ弾ＨサイズＹ[iタイプ] > 380 + GAME.I消去余裕幅))
				{
					i使用中フラグ = 0;
					i使用数 = i使用数 - 1;
				}
				i処理数 = i処理数 + 1;
			}
		}

		public bool HitCheck(float wfＸ, float wfＹ, int wiＨサイズＸ, int wiＨサイズＹ, ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				if (FUNC.HitCheckRR(wfＸ, wfＹ, wiＨサイズＸ, wiＨサイズＹ, fＸ, fＹ, GAME.IＥ弾実ＨサイズＸ[iタイプ], GAME.IＥ弾実ＨサイズＹ[iタイプ]) == true)
				{
					// Unlike player shots, an enemy shot is retired on its first hit.
					i使用中フラグ = 0;
					i使用数 = i使用数 - 1;
					return true;
				}
			}
			return false;
		}

		public bool HitCheck(float wfＸ, float wfＹ, int wi半径, ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				if (FUNC.HitCheckCC(wfＸ, wfＹ, wi半径, fＸ, fＹ, GAME.IＥ弾実半径[iタイプ]) == true)
				{
					i使用中フラグ = 0;
					i使用数 = i使用数 - 1;
					return true;
				}
			}
			return false;
		}

		public bool GrazeCheck(float wfＸ, float wfＹ, int wiＨサイズＸ, int wiＨサイズＹ, ref int wiＥ番号, ref int wiＥＩＤ)
		{
			// Copies the shot's stored number and ID out to the caller, then blocks further grazes
			// until Move re-arms it.
			if (i使用中フラグ == 1 && b掠りフラグ == false)
			{
				if (FUNC.HitCheckRR(wfＸ, wfＹ, wiＨサイズＸ, wiＨサイズＹ, fＸ, fＹ, GAME.IＥ弾掠ＨサイズＸ[iタイプ], GAME.IＥ弾掠ＨサイズＹ[iタイプ]) == true)
				{
					wiＥ番号 = iＥ番号;
					wiＥＩＤ = iＥＩＤ;
					b掠りフラグ = true;
					i掠りカウンタ = 0;
					return true;
				}
			}
			return false;
		}

		public bool GrazeCheck(float wfＸ, float wfＹ, int wi半径, ref int wiＥ番号, ref int wiＥＩＤ)
		{
			if (i使用中フラグ == 1 && b掠りフラグ == false)
			{
				if (FUNC.HitCheckCC(wfＸ, wfＹ, wi半径, fＸ, fＹ, GAME.IＥ弾掠半径[iタイプ]) == true)
				{
					wiＥ番号 = iＥ番号;
					wiＥＩＤ = iＥＩＤ;
					b掠りフラグ = true;
					i掠りカウンタ = 0;
					return true;
				}
			}
			return false;
		}

		public void Draw(ref int i処理数)
		{
			int iアニメ = 0;

			if (i使用中フラグ == 1)
			{
				iアニメ = iカウンタ / 3 % 10 % 2;
				// Type is first mapped to a graphic row through the number table, so several types
				// can share one sprite.
				DX.DrawGraph((int)fＸ - GAME.IＥ弾ＨサイズＸ[iタイプ], GAME.IマップベースＹ + (int)fＹ - GAME.IＥ弾ＨサイズＹ[iタイプ], GAME.iＥ弾ＧＨ[GAME.IＥ弾ＧＨ番号[iタイプ], iアニメ], DX.TRUE);
				i処理数 = i処理数 + 1;
			}
		}
	}

	class DAMAGE
	{
		public int i使用中フラグ = 0;
		int iＸ = 0;
		int iＹ = 0;
		int i値 = 0;
		int iカウンタ = 0;

		public DAMAGE()
		{
		}

		public int GetValidFlag() { return i使用中フラグ; }
		public void Init(int wiＸ, int wiＹ, int wi値)
		{
			i使用中フラグ = 1;
			iＸ = wiＸ;
			iＹ = wiＹ;
			i値 = wi値;
			iカウンタ = 0;
		}

		public void Move(ref int i処理数, ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				// The number rises one pixel per frame and expires when the counter reaches the
				// maximum.
				iＹ--;
				iカウンタ++;
				if (iカウンタ >= GAME.Iダメージ最大カウンタ)
				{
					i使用中フラグ = 0;
					i使用数--;
				}
				i処理数 = i処理数 + 1;
			}
		}

		public void Draw(ref int i処理数)
		{
			if (i使用中フラグ == 1)
			{
				NumDraw(i値);
				i処理数 = i処理数 + 1;
			}
		}

		void NumDraw(int wi数値)
		{
			int i最上位桁 = 0;
			int i数字 = 0;
			int i桁 = 10;

			// Finds the index of the most significant digit. For 305 the loop passes 10 and 100
			// and stops at 1000, giving 2. A value of 0 gives 0, so a single "0" is drawn.
			while (i桁 <= wi数値) { i最上位桁++; i桁 *= 10; }

			i桁 = 0;
			while (i桁 <= i最上位桁)
			{
				i数字 = wi数値 % 10;
				// Digits are drawn from least significant leftward. For 305, the 5 is drawn at X,
				// the 0 one digit width left and the 3 two widths left.
				DX.DrawGraph(iＸ - i桁 * GAME.IＤＭサイズＸ, GAME.IマップベースＹ + iＹ, GAME.iダメージＧＨ[i数字], DX.TRUE);
				wi数値 /= 10;
				i桁++;
			}
		}
	}
}
