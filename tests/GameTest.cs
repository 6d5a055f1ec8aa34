/*
 * This base class reloads enemy types and restarts the stage through ActInit for every test
 * instance. It reads, writes and calls GAME's static members by reflection, including non-public
 * ones. Frame feeds one frame of pad input, and RunEvent, SetText and Role build on it and on the
 * reflection helpers.
 */
using System;
using System.Collections;
using System.Reflection;
using DxLibDLL;
using Xunit;

// GAME の状態は static なので、テストは一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace shooting.Tests
{
	// ゲームと同じく敵タイプを読み込み、ActInit でステージを始めてから、ActFrame を１フレームずつ回す
	public abstract class GameTest
	{
		protected const int A = DX.PAD_INPUT_A, B = DX.PAD_INPUT_B, C = DX.PAD_INPUT_C, ESC = DX.PAD_INPUT_START;
		protected const int UP = DX.PAD_INPUT_UP, DOWN = DX.PAD_INPUT_DOWN, LEFT = DX.PAD_INPUT_LEFT, RIGHT = DX.PAD_INPUT_RIGHT;
		private const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
		private int i前の入力 = 0;

		protected GameTest()
		{
			// The test output folder becomes the working directory before loading, so relative
			// data paths resolve there.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			Set("iステージ数", 1);
			// Both calls must return 0. Any other value fails the constructor, and so every test.
			Assert.Equal(0, Call("ReadETypeData"));
			Assert.Equal(0, Call("ActInit"));
		}

		protected static T Get<T>(string name) => (T)typeof(GAME).GetField(name, Static).GetValue(null);
		protected static void Set(string name, object value) => typeof(GAME).GetField(name, Static).SetValue(null, value);
		/// <summary>
		/// The overload is chosen from the runtime types of args, so an int argument matches an int
		/// parameter.
		/// </summary>
		protected static object Call(string name, params object[] args) =>
			typeof(GAME).GetMethod(name, Static, null, Type.GetTypeArray(args), null).Invoke(null, args);
		protected static int State => Get<int>("iゲーム状態");
		protected static int Const(string name) => Get<int>(name);
		protected static string[] Text => Get<string[]>("sテキストバッファ");

		// 押しているキーで１フレーム（エッジは前のフレームとの差、FrameUpdate と同じ）
		protected int Frame(int keys = 0)
		{
			// The edge is the set of keys newly down. Holding 0b11 after 0b01 gives 0b10, and a
			// key held across calls gives no edge.
			Set("iエッジ入力", keys & ~i前の入力);
			Set("i入力", keys);
			i前の入力 = keys;
			return (int)Call("ActFrame");
		}

		protected int Frames(int count, int keys = 0)
		{
			int r = 0;
			for (int i = 0; i < count; i++)
			{
				r = Frame(keys);
			}
			// Returns the last frame's result, or 0 when count is 0.
			return r;
		}

		// Ｚを押しては離してイベントを最後まで送る
		protected void RunEvent()
		{
			// Alternating A with nothing makes every other frame a fresh press. The 10000 cap
			// stops a stuck event from looping forever, so the test fails on its asserts.
			for (int i = 0; i < 10000 && State == Const("I状態＿イベント"); i++)
			{
				Frame(i % 2 == 0 ? A : 0);
			}
		}

		// イベントの文章を差し替える
		protected static void SetText(params string[] lines)
		{
			var as文章 = Get<ArrayList>("as文章");
			// The live list is changed in place, so the running event reads the new lines.
			as文章.Clear();
			as文章.AddRange(lines);
		}

		// ロールの行の値
		protected static int Role(int row, string field)
		{
			object role = Get<Array>("rlロール").GetValue(row);
			// Each field is read by name from the row's runtime type, so it must be a public
			// instance int.
			return (int)role.GetType().GetField(field).GetValue(role);
		}
	}
}
