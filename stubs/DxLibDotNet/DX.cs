//-----------------------------------------------------------------------------
// DxLib の代役（スタブ）
// 本物の DxLib（DxLibDotNet.dll と Windows 専用のネイティブライブラリ）は
// どのレジストリにも無いため、ゲームが呼ぶ分だけを Windows Forms と
// System.Drawing で行う。音は装置なので鳴らさない（ハンドルを返すだけ）。
//-----------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace DxLibDLL
{
	public static class DX
	{
		public const int TRUE = 1;
		public const int FALSE = 0;
		public const int DX_SCREEN_BACK = -2;
		public const int DX_BLENDMODE_NOBLEND = 0;
		public const int DX_BLENDMODE_ALPHA = 1;
		public const int DX_PLAYTYPE_BACK = 1;
		public const int DX_PLAYTYPE_LOOP = 2;
		public const int DX_INPUT_KEY_PAD1 = 1;
		public const int KEY_INPUT_ESCAPE = (int)Keys.Escape;
		public const int PAD_INPUT_DOWN = 1 << 0;
		public const int PAD_INPUT_LEFT = 1 << 1;
		public const int PAD_INPUT_RIGHT = 1 << 2;
		public const int PAD_INPUT_UP = 1 << 3;
		public const int PAD_INPUT_A = 1 << 4;
		public const int PAD_INPUT_B = 1 << 5;
		public const int PAD_INPUT_C = 1 << 6;
		public const int PAD_INPUT_START = 1 << 7;

		// DX_INPUT_KEY_PAD1 のキー割り当て
		private static readonly Dictionary<Keys, int> padKeys = new Dictionary<Keys, int>
		{
			{ Keys.Down, PAD_INPUT_DOWN }, { Keys.Left, PAD_INPUT_LEFT }, { Keys.Right, PAD_INPUT_RIGHT }, { Keys.Up, PAD_INPUT_UP },
			{ Keys.Z, PAD_INPUT_A }, { Keys.X, PAD_INPUT_B }, { Keys.C, PAD_INPUT_C }, { Keys.Escape, PAD_INPUT_START },
		};
		private static readonly HashSet<Keys> keys = new HashSet<Keys>();
		private static readonly List<Bitmap> graphs = new List<Bitmap>();
		private static readonly Random random = new Random();

		private static string title = "";
		private static Form window;
		private static bool closed;
		private static Bitmap back = new Bitmap(640, 480);
		private static Graphics canvas = Graphics.FromImage(back);
		private static string fontName = FontFamily.GenericSansSerif.Name;
		private static int fontSize = 16;
		private static Font font = new Font(fontName, fontSize, GraphicsUnit.Pixel);
		private static float alpha = 1;
		private static int sounds;

		public static void SetMainWindowText(string text) { title = text; }
		/// <summary>
		/// Empty in this stub, so the window is always a fixed-size window; DxLib switches between
		/// window and full screen here.
		/// </summary>
		public static void ChangeWindowMode(int flag) { }
		public static void SetDrawScreen(int screen) { }
		public static void SetWaitVSyncFlag(int flag) { }

		public static void SetGraphMode(int width, int height, int colorBits)
		{
			back = new Bitmap(width, height);
			canvas = Graphics.FromImage(back);
		}

		public static int DxLib_Init()
		{
			window = new Form { Text = title, ClientSize = back.Size, FormBorderStyle = FormBorderStyle.FixedSingle, MaximizeBox = false };
			window.KeyDown += (sender, e) => keys.Add(e.KeyCode);
			window.KeyUp += (sender, e) => keys.Remove(e.KeyCode);
			window.LostFocus += (sender, e) => keys.Clear();
			window.Paint += (sender, e) => e.Graphics.DrawImageUnscaled(back, 0, 0);
			window.FormClosed += (sender, e) => closed = true;
			window.Show();
			Application.DoEvents();
			return 0;
		}

		public static void DxLib_End()
		{
			if (window != null && !closed)
			{
				window.Close();
			}
		}

		// ウィンドウのメッセージを処理し、閉じられていれば -1
		public static int ProcessMessage()
		{
			Application.DoEvents();
			return closed ? -1 : 0;
		}

		public static int GetNowCount() { return Environment.TickCount; }

		public static void WaitTimer(int milliseconds)
		{
			int start = Environment.TickCount;
			while (Environment.TickCount - start < milliseconds && !closed)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(1);
			}
		}

		public static int GetRand(int max) { return random.Next(max + 1); }

		public static int CheckHitKey(int key) { return keys.Contains((Keys)key) ? TRUE : FALSE; }

		public static int GetJoypadInputState(int inputType)
		{
			int state = 0;
			foreach (var key in keys)
			{
				if (padKeys.ContainsKey(key))
				{
					state |= padKeys[key];
				}
			}
			return state;
		}

		#region 描画
		public static int GetColor(int red, int green, int blue) { return (red << 16) | (green << 8) | blue; }

		public static void ChangeFont(string name) { fontName = name; font = new Font(fontName, fontSize, GraphicsUnit.Pixel); }
		public static void SetFontSize(int size) { fontSize = size; font = new Font(fontName, fontSize, GraphicsUnit.Pixel); }

		public static void SetDrawBlendMode(int mode, int param) { alpha = mode == DX_BLENDMODE_ALPHA ? param / 255f : 1; }

		// PNG を読み込む（無ければ -1）
		public static int LoadGraph(string path)
		{
			if (!File.Exists(path))
			{
				return -1;
			}
			graphs.Add(new Bitmap(path));
			return graphs.Count - 1;
		}

		// 読み込んだ画像の一部を新しい画像にする
		public static int DerivationGraph(int x, int y, int width, int height, int graph)
		{
			if (graph < 0)
			{
				return -1;
			}
			graphs.Add(graphs[graph].Clone(new Rectangle(x, y, width, height), PixelFormat.Format32bppArgb));
			return graphs.Count - 1;
		}

		public static void ClearDrawScreen() { canvas.Clear(Color.Black); }

		// 裏画面をウィンドウに映す
		public static void ScreenFlip()
		{
			if (window != null && !closed)
			{
				using (var graphics = window.CreateGraphics())
				{
					graphics.DrawImageUnscaled(back, 0, 0);
				}
			}
		}

		/// <summary>
		/// TransFlag is ignored in this stub, so the image's own alpha channel is always used;
		/// DxLib draws without transparency when it is FALSE.
		/// </summary>
		public static void DrawGraph(int x, int y, int graph, int transFlag)
		{
			if (graph >= 0)
			{
				DrawImage(graph, new Rectangle(x, y, graphs[graph].Width, graphs[graph].Height), new Rectangle(Point.Empty, graphs[graph].Size));
			}
		}

		/// <summary>
		/// TurnFlag is ignored in this stub; DxLib flips the image left to right when it is TRUE.
		/// </summary>
		public static void DrawRectGraph(int x, int y, int srcX, int srcY, int width, int height, int graph, int transFlag, int turnFlag)
		{
			if (graph >= 0 && width > 0)
			{
				DrawImage(graph, new Rectangle(x, y, width, height), new Rectangle(srcX, srcY, width, height));
			}
		}

		// 中心 (x, y) に拡大率と角度（ラジアン）で描く
		public static void DrawRotaGraph(int x, int y, double rate, double angle, int graph, int transFlag, int turnFlag)
		{
			if (graph >= 0 && rate > 0)
			{
				var state = canvas.Save();
				canvas.TranslateTransform(x, y);
				canvas.RotateTransform((float)(angle * 180 / Math.PI));
				canvas.ScaleTransform((float)rate, (float)rate);
				var size = graphs[graph].Size;
				DrawImage(graph, new Rectangle(-size.Width / 2, -size.Height / 2, size.Width, size.Height), new Rectangle(Point.Empty, size));
				canvas.Restore(state);
			}
		}

		/// <summary>
		/// FillFlag is ignored in this stub, so the box is always filled; DxLib draws only the
		/// outline when it is FALSE.
		/// </summary>
		public static void DrawBox(int x1, int y1, int x2, int y2, int color, int fillFlag)
		{
			using (var brush = new SolidBrush(ToColor(color)))
			{
				canvas.FillRectangle(brush, x1, y1, x2 - x1, y2 - y1);
			}
		}

		public static void DrawString(int x, int y, string text, int color)
		{
			using (var brush = new SolidBrush(ToColor(color)))
			{
				canvas.DrawString(text, font, brush, x, y);
			}
		}

		private static void DrawImage(int graph, Rectangle destination, Rectangle source)
		{
			using (var attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(new ColorMatrix { Matrix33 = alpha });
				canvas.DrawImage(graphs[graph], destination, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		private static Color ToColor(int color) { return Color.FromArgb((int)(alpha * 255), Color.FromArgb(color)); }
		#endregion

		#region 音（鳴らさない）
		// ファイルがあればハンドル、無ければ -1
		public static int LoadSoundMem(string path) { return File.Exists(path) ? sounds++ : -1; }
		public static void ChangeVolumeSoundMem(int volume, int sound) { }
		/// <summary>
		/// Plays nothing in this stub; DxLib plays the sound once or loops it, depending on
		/// playType.
		/// </summary>
		public static void PlaySoundMem(int sound, int playType) { }
		public static void StopSoundMem(int sound) { }
		#endregion
	}
}
