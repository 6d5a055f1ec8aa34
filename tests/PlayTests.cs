/*
 * Every test starts in play after running the opening event. Tests then place enemies and enemy
 * shots straight into GAME's arrays and check one mechanic each, through ActFrame or through
 * direct calls on ENEMY and FUNC. NoRole stops scheduled enemies, so the placed objects are the
 * only ones present.
 */
using System.Linq;
using Xunit;

namespace shooting.Tests
{
	// プレイ状態の１フレーム：プレイヤー、弾、ボム、オプションとＭＰ、ロール、当たり、掠り、ボス
	public class PlayTests : GameTest
	{
		private static ENEMY[] en敵 => Get<ENEMY[]>("en敵");
		private static float fＰＸ => Get<float>("fＰＸ");
		private static float fＰＹ => Get<float>("fＰＹ");
		private static int iＰＨＰ => Get<int>("iＰＨＰ");

		public PlayTests()
		{
			RunEvent();
		}

		// 空きに敵を置く（ＩＤ は番号と同じ）
		private static ENEMY PutEnemy(int i番号, float fＸ, float fＹ, int iタイプ)
		{
			en敵[i番号].Init(fＸ, fＹ, iタイプ, i番号, i番号, fＰＸ, fＰＹ);
			// The use count is raised with the slot so it matches the filled slots. The kill test
			// then expects it back at 0.
			Set("i敵使用数", Get<int>("i敵使用数") + 1);
			return en敵[i番号];
		}

		// 止まった敵弾（タイプ０）を置く
		private static void PutShot(int i添字, float fＸ, float fＹ, int i敵番号 = 0)
		{
			GAME.es弾[i添字].Init(fＸ, fＹ, 0, 0, 0, i敵番号, i敵番号);
			GAME.iＥ弾使用数++;
		}

		private static void NoRole()
		{
			Set("iロールＩＤＸ", Get<int>("iロール数"));
		}

		[Fact]
		public void プレイヤーは矢印で動き画面の外に出ない()
		{
			NoRole();
			Frame(RIGHT);
			// The start X is 100, so one frame of RIGHT moves the player 4.
			Assert.Equal(104f, fＰＸ);
			Frames(100, UP | LEFT);
			// These frame counts are enough to reach the clamp, which keeps the player 16 inside
			// every edge.
			Assert.Equal(16f, fＰＸ);
			Assert.Equal(16f, fＰＹ);
			Frames(200, DOWN | RIGHT);
			Assert.Equal(GAME.I画面幅 - 16f, fＰＸ);
			Assert.Equal(GAME.I画面高 - 16f, fＰＹ);
		}

		[Fact]
		public void 弾が敵を倒すと得点と撃破数と爆発()
		{
			ENEMY enemy = PutEnemy(0, 200, fＰＹ, 0);
			Frames(30, A);
			Assert.Equal(0, enemy.GetValidFlag());
			Assert.Equal(0, Get<int>("i敵使用数"));
			Assert.Equal(1, GAME.iＰ撃破数);
			// With no grazes, the score is exactly the type's base score.
			Assert.Equal(GAME.IＥスコア[0], Get<int>("iスコア"));
			Assert.Equal(1, Get<int>("i爆破使用数"));
		}

		[Fact]
		public void Ｘで弾を替え弾は種類ごとの間隔と上限で出る()
		{
			NoRole();
			// Two B presses with a release between them step the selection to 2.
			Frame(B);
			Frame();
			Frame(B);
			Assert.Equal(2, Get<int>("iＰ選択弾"));
			// Meteor：20フレームごと、同時に3発まで
			var fired = new System.Collections.Generic.List<int>();
			int i弾数 = 0;
			for (int f = 0; f < 120; f++)
			{
				Frame(A);
				int n = Get<PSHOT[]>("ps弾").Count(s => s.GetValidFlag() == 1);
				if (n > i弾数)
				{
					fired.Add(f);
				}
				Assert.InRange(n, 0, 3);
				Assert.Equal(n, Get<int>("iＰ弾使用数"));
				i弾数 = n;
			}
			Assert.Equal(20, fired[1] - fired[0]);
			Assert.Equal(20, fired[2] - fired[1]);
			Assert.True(fired[3] - fired[2] > 20);
		}

		[Fact]
		public void ボムはＭＰが足りる時だけ出て敵弾を消し敵を傷つける()
		{
			NoRole();
			ENEMY enemy = PutEnemy(0, 200, fＰＹ, 4);
			PutShot(0, fＰＸ, fＰＹ - 60);
			// With 999 MP, C does nothing, and that frame's gain lifts MP to 1000. After one more
			// frame, C fires the bomb and leaves MP at 1.
			Set("iＯＭＰ", 999);
			Frame(C);
			Assert.Equal(0, Get<int>("iＰボム使用数"));
			Assert.Equal(1000, Get<int>("iＯＭＰ"));
			Frame();
			Frame(C);
			Assert.Equal(1, Get<int>("iＰボム使用数"));
			Assert.Equal(1, Get<int>("iＯＭＰ"));
			Frames(20);
			Assert.Equal(0, GAME.es弾[0].GetValidFlag());
			// The enemy ends 1000 / 50 = 20 below its type's HP.
			Assert.Equal(GAME.et敵タイプ[4].iＨＰ - 1000 / 50, enemy.GetHP());
			// やり直し（ActInit）の後は使用中のボムを数えない
			Call("ActInit");
			Assert.Equal(0, Get<int>("iＰボム使用数"));
		}

		[Fact]
		public void オプションは保存フレーム分遅れて追いＭＰは上限まで増える()
		{
			NoRole();
			Frames(40, RIGHT);
			// The last option slot is where the player was I保存フレーム - 1 frames back, at 100 + 4 ×
			// (40 - (I保存フレーム - 1)).
			object op = Get<System.Array>("opオプション").GetValue(Const("I保存フレーム") - 1);
			Assert.Equal(100f + 4 * (40 - (Const("I保存フレーム") - 1)), (float)op.GetType().GetField("fＸ").GetValue(op));
			// Starting one below the maximum, two frames of gain end exactly at the maximum, so MP
			// is capped.
			Set("iＯＭＰ", Const("IＯ最大ＭＰ") - 1);
			Frames(2);
			Assert.Equal(Const("IＯ最大ＭＰ"), Get<int>("iＯＭＰ"));
		}

		[Fact]
		public void ロールの時間になると敵が空きに出る()
		{
			// Row 0's time in frames. One frame short, no enemy exists. On the next frame slot 0
			// is filled at the row's Y, and the ID counter becomes 1.
			int i時間 = Role(0, "i秒") * Const("I最大時間カウンタ") + Role(0, "iカウント");
			Frames(i時間 - 1);
			Assert.Equal(0, Get<int>("i敵使用数"));
			Frame();
			Assert.Equal(1, Get<int>("i敵使用数"));
			Assert.Equal(1, en敵[0].GetValidFlag());
			Assert.Equal((float)Role(0, "iＹ"), en敵[0].GetY());
			Assert.Equal(1, Get<int>("i敵ＩＤ"));
		}

		[Fact]
		public void 敵弾に当たるとＨＰとオプションのＭＰが減り無敵時間の間は当たらない()
		{
			NoRole();
			Set("iＯＭＰ", 500);
			// Three stacked shots in the same frame cost only one hit.
			for (int i = 0; i < 3; i++)
			{
				PutShot(i, fＰＸ, fＰＹ);
			}
			Frame();
			int hp = Const("IＰ最大ＨＰ") - GAME.IＥ弾攻撃力[0];
			Assert.Equal(hp, iＰＨＰ);
			// MP is 500 plus one frame's gain of 1, minus the shot's attack value.
			Assert.Equal(500 + 1 - GAME.IＥ弾攻撃力[0], Get<int>("iＯＭＰ"));
			// The shots stay in place. After I最大無敵カウンタ frames they hit again.
			Frames(Const("IＰ最大無敵カウンタ") - 1);
			Assert.Equal(hp, iＰＨＰ);
			Frame();
			Assert.Equal(hp - GAME.IＥ弾攻撃力[0], iＰＨＰ);
		}

		[Fact]
		public void 敵の体に当たるとＨＰが減る()
		{
			NoRole();
			// Body damage is looked up by graphic number.
			ENEMY enemy = PutEnemy(0, fＰＸ + 2, fＰＹ, 0);
			Frame();
			Assert.Equal(Const("IＰ最大ＨＰ") - GAME.IＥ攻撃力[enemy.GetGrahNumber()], iＰＨＰ);
		}

		[Fact]
		public void 矩形の当たりは角も中心も入らない重なりも拾う()
		{
			// １は２の幅の内側で２の上辺か下辺に掛かる、１は２の高さの内側で２の左辺か右辺に掛かる
			Assert.True(FUNC.HitCheckRR(0, 0, 7, 14, 0, 20, 8, 8));
			Assert.True(FUNC.HitCheckRR(0, 0, 7, 14, 0, -20, 8, 8));
			Assert.True(FUNC.HitCheckRR(0, 0, 14, 7, 20, 0, 8, 8));
			Assert.True(FUNC.HitCheckRR(0, 0, 14, 7, -20, 0, 8, 8));
			// A distance of 23 is beyond 14 + 8 = 22, so the rectangles miss, while 20 is within
			// it.
			Assert.False(FUNC.HitCheckRR(0, 0, 7, 14, 0, 23, 8, 8));
			Assert.False(FUNC.HitCheckRR(0, 0, 14, 7, 23, 0, 8, 8));
		}

		[Fact]
		public void 敵弾が掠ると掠り数と撃った敵の倍率が上がる()
		{
			NoRole();
			ENEMY enemy = PutEnemy(0, 700, 100, 0);
			// A shot 15 to the side grazes without hitting, and it counts toward enemy 0, which
			// fired it.
			PutShot(0, fＰＸ + 15, fＰＹ, 0);
			Frame();
			Assert.Equal(1, Get<int>("iＰ掠り数"));
			Assert.Equal(Const("IＰ最大ＨＰ"), iＰＨＰ);
			int i敵使用数 = 1;
			// One graze means the kill scores base × 101 / 100.
			enemy.Damage(1000, ref i敵使用数);
			Assert.Equal(GAME.IＥスコア[0] * 101 / 100, Get<int>("iスコア"));
			// 掠り13回は×1.13（小数の切り捨てで×1.12にならない）
			ENEMY enemy2 = PutEnemy(1, 700, 200, 0);
			for (int i = 0; i < 13; i++)
			{
				enemy2.GrazeUp(1);
			}
			enemy2.Damage(1000, ref i敵使用数);
			Assert.Equal(GAME.IＥスコア[0] * 101 / 100 + GAME.IＥスコア[0] * 113 / 100, Get<int>("iスコア"));
		}

		[Fact]
		public void ボスの行で警告イベントが始まり倒すとクリアフラグ()
		{
			int iボス行 = Get<int>("iロール数") - 1;
			// The index is set to the boss row and the time past its second, so the row fires on
			// the next frame.
			Set("iロールＩＤＸ", iボス行);
			Set("i時間", Role(iボス行, "i秒") + 1);
			Frame();
			Assert.True(Get<bool>("bボス戦フラグ"));
			Assert.Equal(1, Get<int>("iイベント番号"));
			ENEMY boss = en敵[Get<int>("iボス番号")];
			Assert.Equal(5, boss.GetGrahNumber());
			RunEvent();
			int i敵使用数 = Get<int>("i敵使用数");
			// Damage equal to the boss's full HP. The loop then runs frames until play ends,
			// capped at 1000.
			boss.Damage(boss.GetHP(), ref i敵使用数);
			for (int i = 0; i < 1000 && State == Const("I状態＿プレイ"); i++)
			{
				Frame();
			}
			Assert.True(GAME.bクリアフラグ);
			Assert.Equal(2, Get<int>("iイベント番号"));
		}
	}
}
