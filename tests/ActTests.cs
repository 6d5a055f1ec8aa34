/*
 * These tests run GAME's per-frame ActFrame through the GameTest helpers. They check the state
 * value moving between event, play, pause, game over and clear, how event text is laid out in the
 * text buffer, and the play-time counter and background scroll. Each test starts where ActInit
 * leaves the game, which the first test shows is the event state.
 */
using Xunit;

namespace shooting.Tests
{
	// ActMain の１フレーム（ActFrame）：イベント、ポーズ、ゲームオーバー、クリア、時間と背景
	public class ActTests : GameTest
	{
		/// <summary>
		/// Frames per shown character, read once from GAME. The text tests advance in multiples of
		/// it.
		/// </summary>
		private static readonly int I文字表示時間 = Const("I文字表示時間");

		[Fact]
		public void 開始イベントをＺで送り終えるとプレイになる()
		{
			Assert.Equal(Const("I状態＿イベント"), State);
			RunEvent();
			Assert.Equal(Const("I状態＿プレイ"), State);
			// After the opening event, the buffer still holds its last two lines, and both
			// event-character fields are left at 1.
			Assert.Equal("…………", Text[0]);
			Assert.Equal("速攻で、退治しに行くぞ", Text[1]);
			Assert.Equal(1, Get<int>("iイベントキャラ"));
			Assert.Equal(1, Get<int>("iイベントＣタイプ"));
		}

		[Fact]
		public void 文字は表示時間ごとに一文字ずつ入り行の終わりでは改行しない()
		{
			// The first line adds nothing to the buffer: the first visible character appears after
			// exactly one character time.
			SetText("G10", "あい", "う@え");
			Frames(I文字表示時間 - 1);
			Assert.Equal("", Text[0]);
			Frame();
			Assert.Equal("あ", Text[0]);
			Assert.Equal(1, Get<int>("iイベントキャラ"));
			Assert.Equal(0, Get<int>("iイベントＣタイプ"));
			// Two more character times give あいう on row 0, so the end of a text line does not start
			// a new row.
			Frames(2 * I文字表示時間);
			Assert.Equal("あいう", Text[0]);
			// One more character time puts え on row 1, so @ moves writing to the next row.
			Frames(I文字表示時間);
			Assert.Equal("え", Text[1]);
		}

		[Fact]
		public void 行幅で折り返しＣで消去する()
		{
			SetText(new string('あ', 26) + "Cか");
			// Twenty-six characters fill row 0 with 25 and put the last on row 1, so a row holds
			// 25 characters.
			Frames(26 * I文字表示時間);
			Assert.Equal(new string('あ', 25), Text[0]);
			Assert.Equal("あ", Text[1]);
			// C empties all five rows. か is then written at the top left, leaving the cursor at X
			// 1, Y 0.
			Frames(I文字表示時間);
			Assert.Equal(new[] { "か", "", "", "", "" }, Text);
			Assert.Equal(1, Get<int>("i描画カーソルＸ"));
			Assert.Equal(0, Get<int>("i描画カーソルＹ"));
		}

		[Fact]
		public void Ｂは新しくＺが押されるまで待ちＥで終わる()
		{
			Set("iイベント番号", 1);
			SetText("あBいE");
			// A is held the whole time. After あ the B sets the key-wait flag, and 50 more held
			// frames do not clear it, because only a new edge counts.
			Frames(2 * I文字表示時間, A);
			Assert.True(Get<bool>("bキーウェイトフラグ"));
			Frames(50, A);
			Assert.Equal("あ", Text[0]);
			// One released frame, then A again, gives the fresh edge that ends the wait.
			Frame();
			Frame(A);
			Frames(2 * I文字表示時間);
			Assert.Equal("あい", Text[0]);
			Assert.Equal(Const("I状態＿プレイ"), State);
		}

		[Fact]
		public void ポーズはＥｓｃで入りゲームに戻るかタイトルに戻る()
		{
			RunEvent();
			Frame(ESC);
			Assert.Equal(Const("I状態＿ポーズ"), State);
			// The time counter must not move while paused.
			int i時間カウンタ = Get<int>("i時間カウンタ");
			Frames(10);
			Assert.Equal(i時間カウンタ, Get<int>("i時間カウンタ"));
			Frame(ESC);
			Assert.Equal(Const("I状態＿プレイ"), State);
			// An empty frame releases ESC, so the next ESC is a new edge.
			Frame();
			Frame(ESC);
			// A on the first menu entry resumes play. DOWN then A on the second entry makes
			// ActFrame return 1.
			Frame(A);
			Assert.Equal(Const("I状態＿プレイ"), State);
			Frame(ESC);
			Frame(DOWN);
			Assert.Equal(1, Frame(A));
		}

		[Fact]
		public void ＨＰが尽きると敗北イベントの後ゲームオーバーでリトライかタイトル()
		{
			RunEvent();
			// Damage of 1000 empties HP and selects event 11.
			Call("DecreaseHP", 1000);
			Assert.Equal(11, Get<int>("iイベント番号"));
			RunEvent();
			Assert.Equal(Const("I状態＿ゲームオーバー"), State);
			// A on the frame that brings the count to I最大オーバーカウンタ still returns 0. After one
			// released frame, A returns 2 on the first entry, and 1 after DOWN.
			Frames(Const("I最大オーバーカウンタ") - 1);
			Assert.Equal(0, Frame(A));
			Frame();
			Assert.Equal(2, Frame(A));
			Frame(DOWN);
			Assert.Equal(1, Frame(A));
		}

		[Fact]
		public void ボス撃破でクリアイベントの後結果画面からＺでタイトル()
		{
			RunEvent();
			// With the flag set by hand, one frame later ActFrame has selected event 2.
			GAME.bクリアフラグ = true;
			Frame();
			Assert.Equal(2, Get<int>("iイベント番号"));
			RunEvent();
			Assert.Equal(Const("I状態＿ゲームクリア"), State);
			Frames(Const("I最大クリアカウンタ") - 1);
			Assert.Equal(0, Frame(A));
			Frame();
			Assert.Equal(1, Frame(A));
		}

		[Fact]
		public void プレイ中は時間が数えられ背景が画面幅で折り返す()
		{
			RunEvent();
			// Moving the roll index past the last row means no enemies spawn during the test.
			Set("iロールＩＤＸ", Get<int>("iロール数"));
			Frames(Const("I最大時間カウンタ"));
			Assert.Equal(1, Get<int>("i時間"));
			Assert.Equal(0, Get<int>("i時間カウンタ"));
			Assert.Equal(60, Get<int>("iスクロールＸ１"));
			Assert.Equal(120, Get<int>("iスクロールＸ２"));
			// From I画面幅 - 1, one frame gives (W-1)+1 = W, which wraps to 0 for layer 1, and
			// (W-1)+2 = W+1, which wraps to 1 for layer 2.
			Set("iスクロールＸ１", GAME.I画面幅 - 1);
			Set("iスクロールＸ２", GAME.I画面幅 - 1);
			Frame();
			Assert.Equal(0, Get<int>("iスクロールＸ１"));
			Assert.Equal(1, Get<int>("iスクロールＸ２"));
		}
	}
}
