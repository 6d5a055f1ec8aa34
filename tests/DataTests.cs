/*
 * These tests check the enemy-type and roll data as the game loads them. The fifteen ordinary
 * types keep their indexes inside fixed ranges and have positive HP, type 15 uses graphic 5 and
 * movement 10, and the roll rows never go back in time and end on a type-15 row.
 */
using Xunit;

namespace shooting.Tests
{
	// data/EType.csv と data/Erole1.csv をゲーム自身の ReadETypeData / ReadEroleData で読む
	public class DataTests : GameTest
	{
		[Fact]
		public void 敵タイプはGAMEの表の内側に収まる()
		{
			for (int i = 0; i < 15; i++)
			{
				Assert.InRange(GAME.et敵タイプ[i].iＧＨ番号, 0, 4);
				Assert.InRange(GAME.et敵タイプ[i].i移動タイプ, 0, 9);
				Assert.InRange(GAME.et敵タイプ[i].i弾タイプ, 0, 3);
				Assert.True(GAME.et敵タイプ[i].iＨＰ > 0);
			}
			Assert.Equal(5, GAME.et敵タイプ[15].iＧＨ番号);
			Assert.Equal(10, GAME.et敵タイプ[15].i移動タイプ);
		}

		[Fact]
		public void ロールは時間順で最後の行がボス()
		{
			int iロール数 = Get<int>("iロール数");
			Assert.InRange(iロール数, 2, Const("I最大ロール数"));
			for (int i = 1; i < iロール数; i++)
			{
				// Row times are compared in frames as second × I最大時間カウンタ + count, so second 2,
				// count 5 becomes 2 × max + 5.
				int i前 = Role(i - 1, "i秒") * Const("I最大時間カウンタ") + Role(i - 1, "iカウント");
				Assert.True(i前 <= Role(i, "i秒") * Const("I最大時間カウンタ") + Role(i, "iカウント"));
				Assert.InRange(Role(i - 1, "iタイプ"), 0, 14);
			}
			Assert.Equal(15, Role(iロール数 - 1, "iタイプ"));
		}
	}
}
