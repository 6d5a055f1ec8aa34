/*
 * Runs a side-scrolling shooter on the DX library and holds all of its shared state as static
 * fields. Main sets up the window and library, loads images, sounds and the enemy type table
 * through GAMELoad, then loops between the title menu and play, where ActInit resets every pool
 * before each ActMain run. Shots, bombs, enemies, explosions, damage numbers and pops live in
 * fixed arrays, each with a use counter that the draw loops in DrawActScreen use to stop early.
 * The Add helpers fill the first free slot of their pool and drop the entry when the pool is full.
 * FrameUpdate paces each frame to about 60 per second, measures FPS and turns raw pad input into
 * pressed-this-frame edge bits.
 */
using System;
using DxLibDLL;
//-----------------------------------------------------------------------------
// メイン
//-----------------------------------------------------------------------------
namespace shooting
{
	//-----------------------------------------------------------------------------
	// ゲーム
	//-----------------------------------------------------------------------------
	partial class GAME
	{
		#region 定数
		//-----------------------------------------------------------------------------
		// 定数
		//-----------------------------------------------------------------------------
		// マップ
		public const int IマップベースＸ = 0;
		/// <summary>
		/// The playfield is drawn 30 pixels down from the window top, so every playfield Y
		/// coordinate gets this added at draw time.
		/// </summary>
		public const int IマップベースＹ = 30;
		public const int I画面幅 = 800;
		/// <summary>
		/// Main makes the window 60 pixels taller than this, which gives 420 pixels and leaves room
		/// for the top and bottom status images.
		/// </summary>
		public const int I画面高 = 360;

		// キャラ共通
		private const int IＰＴサイズ = 32;
		/// <summary>
		/// Half of the 32-pixel sprite size, subtracted from a position so the sprite is drawn
		/// centred on it, as in fＰＸ - 16.
		/// </summary>
		private const int IＰＴＨサイズ = 16;

		// プレイヤー
		public const int IＰ実サイズＸ = 14;
		public const int IＰ実サイズＹ = 14;
		public const int IＰ実ＨサイズＸ = 7;
		public const int IＰ実ＨサイズＹ = 7;
		public const int IＰ掠ＨサイズＸ = 7;
		public const int IＰ掠ＨサイズＹ = 14;
		public const int IＰ実半径 = 5;
		public const int IＰ掠半径 = 16;

		// オプション
		private const int IＯＴサイズ = 32;
		/// <summary>
		/// Subtracted from the option's stored position to centre its 32-pixel image.
		/// </summary>
		private const int IＯＴＨサイズ = 16;
		public const int IＯ実サイズＸ = 30;
		public const int IＯ実サイズＹ = 30;
		public const int IＯ実ＨサイズＸ = 15;
		public const int IＯ実ＨサイズＹ = 15;
		public const int IＯ実半径 = 15;

		// プレイヤー弾
		private const int IＰ弾種類 = 3;
		/// <summary>
		/// Length of the ps弾 pool and the loop bound for resetting and drawing player shots.
		/// </summary>
		private const int IＰ弾最大上限 = 50;

		// プレイヤーボム
		private const int IＰボム最大上限 = 5;
		private const int IＰ最低ボム使用ＭＰ = 1000;

		// プレイヤーＨＰ・ＭＰ
		private const int IＰ最大ＨＰ = 1000;
		/// <summary>
		/// Full HP of 1000 gives a 200-pixel bar, because DrawActScreen draws iＰＨＰ / 5 pixels.
		/// </summary>
		private const int IＰ最大無敵カウンタ = 60;
		/// <summary>
		/// Full MP of 3000 also gives a 200-pixel bar, because the bar width is iＯＭＰ / 15.
		/// </summary>
		private const int IＯ最大ＭＰ = 3000;
		private const int IＯ最大無敵カウンタ = 60;

		// 敵
		public const int I敵タイプ最大数 = 16;
		/// <summary>
		/// Size of the en敵 pool, which is separate from the 16 enemy type rows read from EType.csv.
		/// </summary>
		private const int I敵最大数 = 20;
		public const int IＥ最大無敵カウンタ = 10;

		// 敵弾
		private const int IＥ弾種類 = 5;
		public const int IＥ弾最大上限 = 100;

		// 爆破
		private const int I爆破種類 = 5;
		private const int I爆破最大数 = 20;

		// ダメージ
		private const int Iダメージ最大数 = 20;

		// ポップ
		private const int Iポップ最大数 = 50;

		// 時間
		public const int I消去余裕幅 = 50;

		// 背景
		private const int I保存フレーム = 30;
		/// <summary>
		/// Capacity of rlロール, the number of rows ReadEroleData can store from a stage file.
		/// </summary>
		private const int I最大ロール数 = 200;

		// 数値
		private const int Iスコア桁数 = 8;
		/// <summary>
		/// Digit counts passed to NumDraw. An 8-digit score field matches ScoreAdd capping the
		/// score at 99999999.
		/// </summary>
		private const int I掠り桁数 = 8;
		private const int I撃破桁数 = 8;
		private const int I秒桁数 = 5;
		private const int I秒以下桁数 = 2;
		private const int I最大時間カウンタ = 60;
		private const int I最大オーバーカウンタ = 60;
		/// <summary>
		/// DrawActScreen shows the key prompt on the clear screen once iクリアカウンタ reaches this value.
		/// </summary>
		private const int I最大クリアカウンタ = 120;

		// イベント
		private const int Sテキストバッファ幅 = 25;
		/// <summary>
		/// The event text box keeps five lines, and Kaigyou scrolls the buffer when the cursor
		/// moves past the last one.
		/// </summary>
		private const int Sテキストバッファ高 = 5;
		private const int I文字表示時間 = 3;
		private const int I点滅時間 = 10;
		private const int Iフォントサイズ = 16;

		// 数値グラフィック
		private const int I数値画像幅 = 10;
		private const int I数値画像高 = 15;

		// ゲーム状態
		private const int I状態＿イベント = 1;
		/// <summary>
		/// Values stored in iゲーム状態. DrawActScreen picks the overlay it draws from this state.
		/// </summary>
		private const int I状態＿プレイ = 2;
		private const int I状態＿ポーズ = 3;
		private const int I状態＿ゲームクリア = 4;
		private const int I状態＿ゲームオーバー = 9;

		// 入力
		private const int I入力時間 = 10;

		// フレーム時間
		private const float F１フレーム時間 = 1000 / 60.0f; // fps

		// デバッグ
		public const bool Bデバッグモード = false;

		// フォルダパス
		private const string S画像フォルダ = @"graphic/";
		/// <summary>
		/// The folders are relative paths, so they resolve against the process working directory.
		/// </summary>
		private const string S音フォルダ = @"sound/";
		private const string Sデータフォルダ = @"data/";
		#endregion
		#region 変数
		//-----------------------------------------------------------------------------
		// 変数
		//-----------------------------------------------------------------------------
		// 初期値データ

		// プレイヤー弾名
		private static string[] SＰ弾名 =
		{
			"Coin",
			"Laser",
			"Meteor"
		};

		// プレイヤー弾データ
		// 初期値
		private static int[] IＰ弾上限 =
		{
			10, 50, 3
		};
		// 攻撃力
		private static int[] IＰ弾初期攻撃力 =
		{
			20, 5, 30
		};
		// 弾カウンタ
		private static int[] IＰ最大弾カウンタ =
		{
			10, 1, 20
		};
		// 判定サイズ
		public static int[] IＰ弾ＨサイズＸ =
		{
			6, 15, 15
		};
		/// <summary>
		/// Like the other player-shot tables, these arrays are indexed by the shot type in iＰ選択弾,
		/// in the same order as the names in SＰ弾名.
		/// </summary>
		public static int[] IＰ弾ＨサイズＹ =
		{
			6, 3, 15
		};
		public static int[] IＰ弾実ＨサイズＸ =
		{
			6, 15, 10
		};
		public static int[] IＰ弾実ＨサイズＹ =
		{
			6, 3, 10
		};
		// 判定半径
		public static int[] IＰ弾実半径 =
		{
			6, 3, 10
		};
		// 速度
		public static float[] FＰ弾速度 =
		{
			10.0f, 30.0f, 5.0f
		};
		// 耐久度	(0以下で消滅、弾種ごとに差別化、増加はパワーアップ)
		public static int[] IＰ弾耐久度 =
		{
			1, 99, 2
		};

		// 敵データ
		// サイズ
		public static int[] IＥＨサイズＸ =
		{
			16, 16, 16, 16, 16, 150
		};
		/// <summary>
		/// Enemy tables are indexed by type. Index 5 holds the much larger values and matches the
		/// image slot that GAMELoad fills from the boss files.
		/// </summary>
		public static int[] IＥＨサイズＹ = 
		{
			16, 16, 16, 16, 16, 150
		};
		public static int[] IＥ実ＨサイズＸ =
		{
			16, 16, 16, 16, 16, 80
		};
		public static int[] IＥ実ＨサイズＹ = 
		{
			16, 16, 16, 16, 16, 80
		};
		// 判定半径
		public static int[] IＥ実半径 =
		{
			14, 14, 14, 14, 14, 80
		};
		public static int[] IＥ掠半径 =
		{
			16, 16, 16, 16, 16, 100
		};
		// 速度
		public static float[] FＥ速度 =
		{
			2.0f, 3.0f, 2.0f, 3.0f, 2.0f, 3.0f, 2.0f, 3.0f, 2.0f, 3.0f, 2.0f
		};
		// カウンタ
		public static int[] IＥ最大カウンタ =
		{
			60, 60, 60, 60, 60, 60, 60, 60, 300, 300, 2400
		};
		// 爆破
		public static int[] IＥ爆破タイプ =
		{
			0, 0, 0, 0, 0, 1
		};
		// 得点
		public static int[] IＥスコア =
		{
			100, 200, 500, 1000, 1500, 10000
		};
		// 攻撃力
		public static int[] IＥ攻撃力 =
		{
			200, 250, 300, 350, 400, 800
		};

		// 敵弾データ
		public static int IＥ掠り最大カウンタ = 3;
		// カウンタ：時間
		public static int[] IＥ弾最大カウンタ =
		{
			180, 180, 180, 120, 10, 3
		};
		// カウンタ：弾数
		public static int[] IＥ弾最大カウンタ２ =
		{
			1, 1, 1, 1, 12, 120
		};
		// サイズ
		public static int[] IＥ弾ＨサイズＸ =
		{
			8, 8, 8, 8, 8, 8
		};
		/// <summary>
		/// Enemy-shot tables are indexed by shot type, and IＥ弾ＧＨ番号 maps each type to one of the two
		/// loaded shot image rows.
		/// </summary>
		public static int[] IＥ弾ＨサイズＹ =
		{
			8, 8, 8, 8, 8, 8
		};
		public static int[] IＥ弾実ＨサイズＸ =
		{
			3, 6, 3, 6, 3, 6
		};
		public static int[] IＥ弾実ＨサイズＹ =
		{
			3, 6, 3, 6, 3, 6
		};
		// 判定半径
		public static int[] IＥ弾実半径 =
		{
			2, 5, 2, 5, 2, 5
		};
		public static int[] IＥ弾掠ＨサイズＸ =
		{
			6, 8, 6, 8, 6, 8
		};
		public static int[] IＥ弾掠ＨサイズＹ =
		{
			6, 8, 6, 8, 6, 8
		};
		public static int[] IＥ弾掠半径 =
		{
			6, 8, 6, 8, 6, 8
		};
		// ＧＨ番号
		public static int[] IＥ弾ＧＨ番号 =
		{
			0, 1, 0, 1, 0, 1
		};
		// 速度
		public static float[] FＥ弾速度 =
		{
			5f, 4f, 3f, 2f, 3f, 7f
		};
		// 攻撃力
		public static int[] IＥ弾攻撃力 =
		{
			50, 100, 70, 80, 80, 100
		};

		public static int IＥ弾掠り最大カウンタ = 3;
		//
		// 爆発データ
		//
		// カウンタ
		public static int[] I爆破最大カウンタ =
		{
			50, 50
		};
		// サイズ
		public static int[] IＥＸＨサイズＸ =
		{
			16, 16
		};
		public static int[] IＥＸＨサイズＹ =
		{
			16, 16
		};

		//
		// ダメージデータ
		//
		// カウンタ
		public static int Iダメージ最大カウンタ = 20;
		// サイズ
		public static int IＤＭサイズＸ = 14;
		/// <summary>
		/// Cell size of one digit in damagenum.png. GAMELoad slices ten 14 x 30 cells side by side
		/// from that sheet.
		/// </summary>
		public static int IＤＭサイズＹ = 30;

		//
		// ポップデータ
		//
		// カウンタ
		public static int Iポップ最大カウンタ = 30;

		// グラフィックハンドル
		private static int[] i汎用ＧＨ = new int[10];
		/// <summary>
		/// DX graphic handles returned by LoadGraph. GAMELoad fills them once and drawing code
		/// indexes them directly.
		/// </summary>
		private static int[] i背景ＧＨ = new int[10];
		/// <summary>
		/// First index is the look: 1 while shooting, or the event portrait type. Second index is
		/// the animation frame, 0 or 1.
		/// </summary>
		private static int[,] iプレイヤーＧＨ = new int[3, 2];
		/// <summary>
		/// Row 1 is drawn while the option is invulnerable, row 0 otherwise.
		/// </summary>
		private static int[,] iオプションＧＨ = new int[3, 2];
		public static int[,] iＰ弾ＧＨ = new int[3, 2];
		public static int[] iボムＧＨ = new int[3];
		public static int[,] i敵ＧＨ = new int[10, 4];
		public static int[,] iＥ弾ＧＨ = new int[5, 2];
		public static int[,] i爆破ＧＨ = new int[5, 5];
		/// <summary>
		/// The whole sheet handle is kept because the per-digit handles are derived from it with
		/// DerivationGraph.
		/// </summary>
		private static int iダメージ一括ＧＨ = 0;
		public static int[] iダメージＧＨ = new int[10];
		private static int i数字一括ＧＨ = 0;
		private static int[] i数字ＧＨ = new int[10];

		// サウンドハンドル
		private static int[] iＢＧＭＳＨ = new int[2];
		/// <summary>
		/// Sound effect slots in the order GAMELoad loads them. Callers pass a fixed index, for
		/// example 5 for graze and 7 for player damage.
		/// </summary>
		public static int[] iＳＥＳＨ = new int[10];

		#region プレイヤー
		//
		// プレイヤーデータ
		//
		// 座標
		private static float fＰＸ = 0;
		/// <summary>
		/// The player position is in playfield coordinates. IマップベースＹ is added only when drawing.
		/// </summary>
		private static float fＰＹ = 0;
		// 速度
		private static float fＰ速度 = 0;
		// ＨＰ
		private static int iＰＨＰ = 0;
		// ショットフラグ
		private static bool bＰショットフラグ = false;
		// 掠り数
		private static int iＰ掠り数 = 0;
		// 撃破数
		public static int iＰ撃破数 = 0;
		#endregion
		#region プレイヤー弾
		//
		// プレイヤー弾データ
		//
		// Ｐ弾配列
		private static PSHOT[] ps弾 = new PSHOT[IＰ弾最大上限];
		// 選択弾
		private static int iＰ選択弾 = 0;
		// 攻撃力
		private static int[] iＰ弾攻撃力 = new int[IＰ弾種類];
		// 弾フラグ
		private static int iＰ弾フラグ = 0;
		// 弾カウンタ
		private static int iＰ弾カウンタ = 0;
		// 弾使用数
		private static int iＰ弾使用数 = 0;
		#endregion
		#region プレイヤーボム
		//
		// プレイヤーボム
		//
		// ボム配列
		private static BOMB[] bmボム = new BOMB[IＰボム最大上限];
		// ボム使用数
		private static int iＰボム使用数 = 0;
		#endregion
		#region プレイヤー無敵
		//
		// プレイヤー無敵
		//
		private static bool bＰ無敵フラグ = false;
		/// <summary>
		/// DecreaseHP sets the flag and resets the counter to 0. While the flag is set, the player
		/// is drawn at half alpha.
		/// </summary>
		private static int iＰ無敵カウンタ = 0;
		#endregion
		#region プレイヤーＭＰ
		//
		// プレイヤーＭＰ
		//
		private static int iＯＭＰ = 0;
		/// <summary>
		/// Same pair for the option, set by DecreaseMP, which also makes the option draw at half
		/// alpha.
		/// </summary>
		private static bool bＯ無敵フラグ = false;
		private static int iＯ無敵カウンタ = 0;
		#endregion
		#region 敵
		//
		// 敵データ
		//
		public static ETYPE[] et敵タイプ = new ETYPE[I敵タイプ最大数];
		// 敵配列
		private static ENEMY[] en敵 = new ENEMY[I敵最大数];
		// 敵使用数
		private static int i敵使用数 = 0;
		// 他の識別子
		private static int i敵ＩＤ = 0;
		#endregion
		#region 敵弾
		//
		// 敵弾配列
		//
		// 配列
		public static ESHOT[] es弾 = new ESHOT[IＥ弾最大上限];
		// 使用数
		public static int iＥ弾使用数 = 0;
		#endregion
		#region 爆発
		//
		// 爆発配列
		//
		private static EXPLOSION[] ex爆破 = new EXPLOSION[I爆破最大数];
		/// <summary>
		/// Each use counter must equal the number of valid entries in its pool, because the draw
		/// loop stops once it has counted that many.
		/// </summary>
		private static int i爆破使用数 = 0;
		#endregion
		#region ダメージ
		//
		// ダメージ配列
		//
		private static DAMAGE[] dmダメージ = new DAMAGE[Iダメージ最大数];
		/// <summary>
		/// Incremented by DamageAdd for each damage number placed.
		/// </summary>
		private static int iダメージ使用数 = 0;
		#endregion
		#region ポップ
		//
		// ポップ配列
		//
		private static POP[] poポップ = new POP[Iポップ最大数];
		/// <summary>
		/// Incremented by PopAdd for each pop placed.
		/// </summary>
		private static int iポップ使用数 = 0;
		#endregion
		#region オプション
		//
		// オプションデータ
		//
		private struct OPTION
		{
			/// <summary>
			/// One stored option position in playfield coordinates.
			/// </summary>
			public float fＸ;
			public float fＹ;
		}

		/// <summary>
		/// History of 30 positions. ActInit fills every entry with the player start, and the entry
		/// at index 29 is where the option is drawn and where its damage numbers appear.
		/// </summary>
		private static OPTION[] opオプション = new OPTION[I保存フレーム];
		#endregion
		#region 背景
		//
		// ロールデータ
		//
		private struct ROLE
		{
			/// <summary>
			/// One row of a stage's Erole CSV: columns 0 to 4 map to these five fields in order.
			/// </summary>
			public int i秒;
			public int iカウント;
			public int iＸ;
			public int iＹ;
			public int iタイプ;
		}

		/// <summary>
		/// Filled by ReadEroleData. iロール数 counts the rows it stored, and ActInit resets iロールＩＤＸ to
		/// 0.
		/// </summary>
		private static ROLE[] rlロール = new ROLE[I最大ロール数];
		// ロール数
		private static int iロール数 = 0;
		// ロール識別子
		private static int iロールＩＤＸ = 0;
		// 背景スクロール
		private static int iスクロールＸ１ = 0;
		/// <summary>
		/// Horizontal offsets for the far background and the foreground strip. Each is drawn as two
		/// pieces so the image wraps around.
		/// </summary>
		private static int iスクロールＸ２ = 0;
		#endregion
		#region イベント
		//
		// イベントデータ
		//
		// イベント番号
		private static int iイベント番号 = 0;
		// イベント終了
		private static bool bイベント終了フラグ = false;
		// テキスト 1キャラ文字列が行で改行コードで文章
		private static System.Collections.ArrayList as文章 = new System.Collections.ArrayList();
		// テキストバッファ
		private static string[] sテキストバッファ = new string[Sテキストバッファ高];
		// キャラクタ
		private static int iイベントキャラ = 0;
		/// <summary>
		/// iイベントキャラ 0 shows a player portrait and any other value shows an option portrait.
		/// iイベントＣタイプ picks the portrait row.
		/// </summary>
		private static int iイベントＣタイプ = 0;

		// キーウェイト
		private static bool bキーウェイトフラグ = false;
		// 文字表示時間
		private static int i文字表示カウンタ = 0;
		// 点滅カウンタ
		private static int i点滅カウンタ = 0;
		// 点滅スイッチ
		private static bool b点滅スイッチ = false;
		// 描画カーソル
		private static int i描画カーソルＸ = 0;
		/// <summary>
		/// Text cursor in character cells of the event buffer. The ▼ prompt is drawn at this cell.
		/// </summary>
		private static int i描画カーソルＹ = 0;
		// 参照カーソル
		private static int i参照行位置 = 0;
		/// <summary>
		/// Read position in as文章 as a line index and a character index.
		/// </summary>
		private static int i参照文字位置 = 0;
		#endregion
		#region スコア
		//
		// スコアデータ
		//
		private static int iスコア = 0;
		/// <summary>
		/// Set to 0 only once in Main, so it carries across runs until the program exits. ScoreAdd
		/// raises it as soon as the score passes it.
		/// </summary>
		private static int iハイスコア = 0;
		#endregion
		#region 時間
		//
		// 時間データ
		//
		private static int i時間 = 0;
		/// <summary>
		/// i時間 holds whole seconds and i時間カウンタ holds frames within the second. The clear screen
		/// turns frames into hundredths with * 99 / 60, so 30 frames shows as 49.
		/// </summary>
		private static int i時間カウンタ = 0;
		private static int i制限時間 = 0;
		#endregion
		#region 状態
		//
		// ゲーム状態
		// プレイ、イベント、ポーズ、クリア、ゲームオーバー
		//
		private static int iゲーム状態 = 0;

		/// <summary>
		/// While the boss flag is set, DrawActScreen draws a health bar for en敵[iボス番号].
		/// </summary>
		private static bool bボス戦フラグ = false;
		private static int iボス番号 = 0;

		/// <summary>
		/// Public so code outside this file can set it. ActInit resets it for each run.
		/// </summary>
		public static bool bクリアフラグ = false;
		#endregion
		#region 入力
		//
		// 入力データ
		//
		private static int i入力 = 0;
		/// <summary>
		/// Bits that are set now but were clear on the previous frame. Menus use it so that one
		/// press moves the cursor one step.
		/// </summary>
		private static int iエッジ入力 = 0;
		#endregion
		#region ゲームオーバー
		//
		// ゲームオーバー
		//
		// ゲームオーバータイプ (1戦闘死, 2ステージクリア, 3ゲームクリア, 4ポーズ)
		private static int iゲームオーバータイプ = 0;
		/// <summary>
		/// The game over menu appears once iオーバーカウンタ reaches I最大オーバーカウンタ.
		/// </summary>
		private static int iオーバーカウンタ = 0;
		private static int iクリアカウンタ = 0;

		// ステージ数
		private static int iステージ数 = 0;
		#endregion
		#region カーソル
		//
		// プレイカーソル
		//
		private static int iカーソル位置 = 0;
		/// <summary>
		/// CursorMove wraps between 0 and this value. TitleMain sets it to 1 for its two items.
		/// </summary>
		private static int i最大カーソル位置 = 0;
		#endregion
		#region ＦＰＳ
		//
		// ＦＰＳデータ
		//
		private static int iＦＰＳ = 0;
		/// <summary>
		/// TitleMain adds one per drawn frame, and FrameUpdate copies the count to iＦＰＳ once a
		/// second.
		/// </summary>
		private static int iＦＰＳカウンタ = 0;
		private static int iＦＰＳ計測時刻 = 0;
		#endregion
		#region 共通
		//
		// 共通変数
		//
		private static int i現在時刻 = 0;
		#endregion
		#endregion
		#region プロシージャ
		//-----------------------------------------------------------------------------
		// プロシージャ
		//-----------------------------------------------------------------------------
		//-----------------------------------------------------------------------------
		// メイン
		//-----------------------------------------------------------------------------
		static void Main(string[] args)
		{
			bool bエラーフラグ = false;
			int iゲーム戻り値 = 0;
			int iアクト戻り値 = 0;

			// ウィンドウのタイトルを設定
			DX.SetMainWindowText("うにゅうティング");

			// ウィンドウモードに設定
			DX.ChangeWindowMode(DX.TRUE);

			// 画面モードの設定
			DX.SetGraphMode(I画面幅, I画面高 + 60, 16);

			// ＤＸライブラリ初期化処理
			if (DX.DxLib_Init() == -1)
			{
				// エラーなら終了
				return;
			}

			// 裏画面を有効化
			DX.SetDrawScreen(DX.DX_SCREEN_BACK);

			// 垂直同期を無効化
			DX.SetWaitVSyncFlag(DX.FALSE);

			// フォント
			DX.ChangeFont("ＭＳ ゴシック");
			// The font size also sets the event text line pitch, which is the font size plus 1, or
			// 17 pixels.
			DX.SetFontSize(Iフォントサイズ);

			// データロード
			if (GAMELoad() == -1)
			{
				// The library is shut down before returning, because initialisation has already
				// succeeded at this point.
				DX.DxLib_End();
				return;
			}

			// ハイスコア
			iハイスコア = 0;

			// Each pass shows the loading screen and the title menu, then runs play. The loop ends
			// when the title returns anything other than 0 or when play reports an error.
			while (true)
			{
				// ローディング
				NowLoading();

				// 初期化
				TitleInit();

				// メイン
				iゲーム戻り値 = TitleMain();


				// ステージ数
				iステージ数 = 1;

				// 0 means "ゲームスタート" was chosen. TitleMain returns 1 for the second item and -1
				// when the window closes or Escape is held, and both of those leave through the
				// else branch.
				if (iゲーム戻り値 == 0)
				{
					// Every pass calls ActInit again, so play restarts from fresh state. ActMain
					// returning 1 goes back to the title, 0 and 2 both replay, and -1 is an error.
					while (true)
					{
						// 初期化
						if (ActInit() == -1)
						{
							// The flag is set here because break only leaves the inner loop. The
							// outer loop checks it after the inner loop ends.
							bエラーフラグ = true;
							break;
						}
						// メイン
						iアクト戻り値 = ActMain();

						if (iアクト戻り値 == -1)
						{
							bエラーフラグ = true;
							break;
						}
						else if (iアクト戻り値 == 0)
						{
							// 継続
							continue;
						}
						else if (iアクト戻り値 == 1)
						{
							// 次のゲーム
							break;
						}
						else if (iアクト戻り値 == 2)
						{
							// 再度プレイ
							continue;
						}
					}
				}
				else
				{
					break;
				}

				// Stops the title loop when ActInit or ActMain failed.
				if (bエラーフラグ)
				{
					break;
				}
			}

			// Reached when the title exits or on error. It releases the library's resources.
			DX.DxLib_End();
		}
		//-----------------------------------------------------------------------------
		// データの読み込み
		// 引　数：void
		// 戻り値：エラー値
		//-----------------------------------------------------------------------------
		private static int GAMELoad()
		{
			// Shows the loading text first. NowLoading blocks for one second.
			NowLoading();

			// グラフィックの読み込み
			i汎用ＧＨ[0] = DX.LoadGraph(S画像フォルダ + "top.png");
			i汎用ＧＨ[1] = DX.LoadGraph(S画像フォルダ + "title.png");
			i汎用ＧＨ[2] = DX.LoadGraph(S画像フォルダ + "window.png");
			i汎用ＧＨ[3] = DX.LoadGraph(S画像フォルダ + "bottom.png");
			i汎用ＧＨ[5] = DX.LoadGraph(S画像フォルダ + "result.png");

			i背景ＧＨ[0] = DX.LoadGraph(S画像フォルダ + "backscreen.png");
			i背景ＧＨ[1] = DX.LoadGraph(S画像フォルダ + "backscreen2.png");

			iプレイヤーＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "mayura11.png");
			iプレイヤーＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "mayura12.png");
			iプレイヤーＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "mayura21.png");
			iプレイヤーＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "mayura22.png");

			iオプションＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "unyuu01.png");
			iオプションＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "unyuu02.png");
			iオプションＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "unyuu11.png");
			iオプションＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "unyuu11.png");


			iＰ弾ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "pshot11.png");
			iＰ弾ＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "pshot12.png");
			iＰ弾ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "pshot21.png");
			iＰ弾ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "pshot21.png");
			iＰ弾ＧＨ[2, 0] = DX.LoadGraph(S画像フォルダ + "pshot31.png");
			iＰ弾ＧＨ[2, 1] = DX.LoadGraph(S画像フォルダ + "pshot32.png");

			iボムＧＨ[0] = DX.LoadGraph(S画像フォルダ + "bomb.png");

			i敵ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "enemy01.png");
			i敵ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "enemy02.png");
			i敵ＧＨ[2, 0] = DX.LoadGraph(S画像フォルダ + "enemy03.png");
			i敵ＧＨ[3, 0] = DX.LoadGraph(S画像フォルダ + "enemy04.png");
			i敵ＧＨ[4, 0] = DX.LoadGraph(S画像フォルダ + "enemy05.png");
			i敵ＧＨ[5, 0] = DX.LoadGraph(S画像フォルダ + "boss1.png");
			i敵ＧＨ[5, 1] = DX.LoadGraph(S画像フォルダ + "boss2.png");


			iＥ弾ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "eshot11.png");
			iＥ弾ＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "eshot12.png");
			iＥ弾ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "eshot21.png");
			iＥ弾ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "eshot22.png");


			i爆破ＧＨ[0, 0] = DX.LoadGraph(S画像フォルダ + "EXPLOSION11.png");
			i爆破ＧＨ[0, 1] = DX.LoadGraph(S画像フォルダ + "EXPLOSION12.png");
			i爆破ＧＨ[0, 2] = DX.LoadGraph(S画像フォルダ + "EXPLOSION13.png");
			i爆破ＧＨ[0, 3] = DX.LoadGraph(S画像フォルダ + "EXPLOSION14.png");
			i爆破ＧＨ[0, 4] = DX.LoadGraph(S画像フォルダ + "EXPLOSION15.png");
			i爆破ＧＨ[1, 0] = DX.LoadGraph(S画像フォルダ + "EXPLOSION21.png");
			i爆破ＧＨ[1, 1] = DX.LoadGraph(S画像フォルダ + "EXPLOSION22.png");
			i爆破ＧＨ[1, 2] = DX.LoadGraph(S画像フォルダ + "EXPLOSION23.png");
			i爆破ＧＨ[1, 3] = DX.LoadGraph(S画像フォルダ + "EXPLOSION24.png");
			i爆破ＧＨ[1, 4] = DX.LoadGraph(S画像フォルダ + "EXPLOSION25.png");

			iダメージ一括ＧＨ = DX.LoadGraph(S画像フォルダ + "damagenum.png");
			for (int i = 0; i < 10; i++)
			{
				// Cell i starts at x = i * 14, so digit 3 is cut from x 42 as a 14 x 30 image.
				iダメージＧＨ[i] = DX.DerivationGraph(i * IＤＭサイズＸ, 0, IＤＭサイズＸ, IＤＭサイズＹ, iダメージ一括ＧＨ);
			}

			i数字一括ＧＨ = DX.LoadGraph(S画像フォルダ + "number.png");
			for (int i = 0; i < 10; i++)
			{
				// Digit cells are 10 x 15, so digit 7 starts at x 70. NumDraw indexes i数字ＧＨ by
				// digit value.
				i数字ＧＨ[i] = DX.DerivationGraph(i * I数値画像幅, 0, I数値画像幅, I数値画像高, i数字一括ＧＨ);
			}

			// サウンドの読み込み
			iＢＧＭＳＨ[0] = DX.LoadSoundMem(S音フォルダ + "stg_stage.ogg");

			iＳＥＳＨ[0] = DX.LoadSoundMem(S音フォルダ + "select.wav");
			iＳＥＳＨ[1] = DX.LoadSoundMem(S音フォルダ + "decide.wav");
			iＳＥＳＨ[2] = DX.LoadSoundMem(S音フォルダ + "coin.wav");
			iＳＥＳＨ[3] = DX.LoadSoundMem(S音フォルダ + "laser.wav");
			iＳＥＳＨ[4] = DX.LoadSoundMem(S音フォルダ + "meteor.wav");
			iＳＥＳＨ[5] = DX.LoadSoundMem(S音フォルダ + "graze.wav");
			iＳＥＳＨ[6] = DX.LoadSoundMem(S音フォルダ + "explosion.wav");
			iＳＥＳＨ[7] = DX.LoadSoundMem(S音フォルダ + "pdamage.wav");
			iＳＥＳＨ[8] = DX.LoadSoundMem(S音フォルダ + "edamage.wav");
			iＳＥＳＨ[9] = DX.LoadSoundMem(S音フォルダ + "bomb.wav");


			// Lowers some effects below the library's default volume. The first argument is on the
			// 0 to 255 scale that ChangeVolumeSoundMem uses.
			DX.ChangeVolumeSoundMem(60, iＳＥＳＨ[2]); // コイン
			DX.ChangeVolumeSoundMem(40, iＳＥＳＨ[3]); // レーザー
			DX.ChangeVolumeSoundMem(60, iＳＥＳＨ[4]); // 隕石
			DX.ChangeVolumeSoundMem(60, iＳＥＳＨ[8]); // 敵ダメージ
			DX.ChangeVolumeSoundMem(60, iＳＥＳＨ[9]); // ボム


			// 敵データ
			if (ReadETypeData() == -1)
			{
				// A failed enemy type load makes GAMELoad return -1, and Main then ends the
				// library and exits.
				return -1;
			}

			return 0;
		}
		//-----------------------------------------------------------------------------
		// ローディング表示
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void NowLoading()
		{
			DX.ClearDrawScreen();

			// Drawn at y 390, inside the 420-pixel window.
			DX.DrawString(500, 390, "ＮＯＷ　ＬＯＡＤＩＮＧ．．．", DX.GetColor(255, 255, 255));

			DX.ScreenFlip();
			// Waits one full second every time it is called, whatever the load time.
			DX.WaitTimer(1000);
		}
		//-----------------------------------------------------------------------------
		// タイトルデータ初期化
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void TitleInit()
		{

		}
		//-----------------------------------------------------------------------------
		// タイトルメイン処理
		// 引　数：void
		// 戻り値：エラー値
		//-----------------------------------------------------------------------------
		private static int TitleMain()
		{
			// カーソル
			i最大カーソル位置 = 1;
			// The menu always opens with the first item selected.
			iカーソル位置 = 0;

			// Seeds the frame timer so that the first FrameUpdate waits from now.
			i現在時刻 = DX.GetNowCount();

			// ロードループ
			while (DX.ProcessMessage() == 0
				&& DX.CheckHitKey(DX.KEY_INPUT_ESCAPE) == DX.FALSE)
			{
				// フレーム更新
				FrameUpdate();

				// カーソル移動
				CursorMove();
				// Tests the held state, not the edge bits, so a button held on any frame selects
				// the current item.
				if ((i入力 & DX.PAD_INPUT_A) != 0)
				{
					DX.PlaySoundMem(iＳＥＳＨ[1], DX.DX_PLAYTYPE_BACK);
					// Returns the cursor as the choice: 0 to start, 1 to quit.
					return iカーソル位置;
				}

				DrawTitleScreen();

				// Counts drawn frames for the FPS measurement in FrameUpdate.
				iＦＰＳカウンタ++;
			}
			// Reached when the message loop ends or Escape is held. Main treats it like quitting.
			return -1;
		}
		//-----------------------------------------------------------------------------
		// フレーム更新（時間調整、ＦＰＳ計測、入力）
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void FrameUpdate()
		{
			// Busy-waits until one frame's time has passed. GetNowCount returns whole
			// milliseconds, so the loop ends once the gap reaches 17 ms against the 16.67 ms
			// target.
			while (DX.GetNowCount() - i現在時刻 < F１フレーム時間)
			{
				// 時間調整
			}
			i現在時刻 = DX.GetNowCount();

			// ＦＰＳ計測
			if (i現在時刻 - iＦＰＳ計測時刻 >= 1000)
			{
				// Stores the number of frames drawn during the last window of at least 1000 ms,
				// then starts a new window.
				iＦＰＳ = iＦＰＳカウンタ;
				iＦＰＳカウンタ = 0;
				iＦＰＳ計測時刻 = i現在時刻;
			}

			// 入力値取得
			int i取得入力 = DX.GetJoypadInputState(DX.DX_INPUT_KEY_PAD1);

			// エッジ検出
			iエッジ入力 = i取得入力 & ~i入力;
			// Edge bits are new AND NOT old. If the old state is 0100 and the new state is 0110,
			// the edge is 0010.
			i入力 = i取得入力;
		}
		//-----------------------------------------------------------------------------
		// カーソル移動（↑↓、端で折り返し）
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void CursorMove()
		{
			// Moving down past the last item wraps to 0, and moving up from 0 wraps to the last
			// item. A sound plays for each move.
			if ((iエッジ入力 & DX.PAD_INPUT_DOWN) != 0)
			{
				iカーソル位置++;
				if (iカーソル位置 > i最大カーソル位置)
				{
					iカーソル位置 = 0;
				}
				DX.PlaySoundMem(iＳＥＳＨ[0], DX.DX_PLAYTYPE_BACK);
			}
			if ((iエッジ入力 & DX.PAD_INPUT_UP) != 0)
			{
				iカーソル位置--;
				if (iカーソル位置 < 0)
				{
					iカーソル位置 = i最大カーソル位置;
				}
				DX.PlaySoundMem(iＳＥＳＨ[0], DX.DX_PLAYTYPE_BACK);
			}
		}
		//-----------------------------------------------------------------------------
		// タイトル画面描画
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void DrawTitleScreen()
		{
			// 画面を初期化
			DX.ClearDrawScreen();

			DX.DrawGraph(100, 20, i汎用ＧＨ[1], DX.FALSE);

			DX.DrawString(320, 210, "ゲームスタート", DX.GetColor(255, 255, 255));
			DX.DrawString(320, 240, "終了", DX.GetColor(255, 255, 255));

			// The arrow sits 30 pixels lower per cursor step, matching the menu rows at y 210 and
			// 240.
			DX.DrawString(290, 210 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));

			// ウィンドウに画面の内容を反映
			DX.ScreenFlip();
		}
		//-----------------------------------------------------------------------------
		// アクトデータ初期化
		// 引　数：void
		// 戻り値：エラー値
		//-----------------------------------------------------------------------------
		private static int ActInit()
		{
			// ロールデータ
			if (ReadEroleData() == -1)
			{
				// A missing or unreadable stage file stops the run, and Main treats -1 as an
				// error.
				return -1;
			}

			// キャラクタデータ
			iロールＩＤＸ = 0;	// ロール
			// Start position in playfield coordinates. The option history below is filled from it,
			// so the order matters.
			fＰＸ = 100;		// Ｘ座標
			fＰＹ = 225;		// Ｙ座標
			fＰ速度 = 4;		// 速度
			iＰ選択弾 = 0;		// 選択弾
			iＰ弾フラグ = 0;		// 弾フラグ
			iＰ弾カウンタ = 0;	// 弾カウンタ
			iＰ弾使用数 = 0;
			iＰＨＰ = IＰ最大ＨＰ;			// ＨＰ
			iＰ掠り数 = 0;		// 掠り数
			iＰ撃破数 = 0;		// 撃破数
			bＰショットフラグ = false; // ショットフラグ

			// プレイヤー無敵
			bＰ無敵フラグ = false;
			iＰ無敵カウンタ = 0;

			// プレイヤーＭＰ
			iＯＭＰ = 0;
			bＯ無敵フラグ = false;
			iＯ無敵カウンタ = 0;

			// 攻撃力
			for (int i = 0; i < IＰ弾種類; i++)
			{
				// Copies the initial attack table so changes made during a run are reset for the
				// next one.
				iＰ弾攻撃力[i] = IＰ弾初期攻撃力[i];
			}

			// プレイヤー弾
			for (int i = 0; i < IＰ弾最大上限; i++)
				ps弾[i] = new PSHOT();

			// ボム
			for (int i = 0; i < IＰボム最大上限; i++)
				bmボム[i] = new BOMB();
			// Every pool gets new objects and a zero use counter, so no entry from an earlier run
			// stays valid.
			iＰボム使用数 = 0;

			// 敵
			for (int i = 0; i < I敵最大数; i++)
				en敵[i] = new ENEMY();
			i敵使用数 = 0;
			// Restarts the enemy ID sequence for the new run.
			i敵ＩＤ = 0;

			// 敵弾
			for (int i = 0; i < IＥ弾最大上限; i++)
				es弾[i] = new ESHOT();
			iＥ弾使用数 = 0;

			// 爆破
			for (int i = 0; i < I爆破最大数; i++)
				ex爆破[i] = new EXPLOSION();
			i爆破使用数 = 0;

			// ダメージ
			for (int i = 0; i < Iダメージ最大数; i++)
				dmダメージ[i] = new DAMAGE();
			iダメージ使用数 = 0;

			// ポップ
			for (int i = 0; i < Iポップ最大数; i++)
				poポップ[i] = new POP();
			iポップ使用数 = 0;

			// オプション
			for (int i = 0; i < I保存フレーム; i++)
			{
				// The option starts exactly on the player instead of trailing from an old
				// position.
				opオプション[i].fＸ = fＰＸ;
				opオプション[i].fＹ = fＰＹ;
			}

			// 背景スクロール
			iスクロールＸ１ = 0;
			iスクロールＸ２ = 0;


			// 経過時間
			i時間 = 0;
			i時間カウンタ = 0;

			// ボス戦
			bボス戦フラグ = false;
			iボス番号 = 0;

			bクリアフラグ = false;

			// イベント初期化
			iイベント番号 = 0;
			// Event number 0 is set before EventInit so the opening script loads, and the run then
			// starts in the event state.
			EventInit();

			// ゲーム開始
			iゲーム状態 = I状態＿イベント;

			// スコア初期化
			iスコア = 0;

			// ActInit returns -1 only when the stage file fails to load.
			return 0;
		}
		//-----------------------------------------------------------------------------
		// イベントデータ初期化
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void EventInit()
		{
			// 文章データ
			bイベント終了フラグ = false;

			// Resets text progress so a new script starts at its first character with an empty
			// box.
			bキーウェイトフラグ = false;

			i描画カーソルＸ = 0;
			i描画カーソルＹ = 0;

			i参照行位置 = 0;
			i参照文字位置 = 0;

			i文字表示カウンタ = 0;

			// Loads the script for the current event number. Only numbers 0, 1, 2 and 11 add
			// lines, and any other number leaves the script empty.
			as文章.Clear();

			// Event 11 is the one DecreaseHP starts when HP reaches 0.
			if (iイベント番号 == 0)
			{
				as文章.Add("G00");
				as文章.Add("最近、魔物が増えたみたいだね～B");
				as文章.Add("G10");
				as文章.Add("C何か騒がしいと思っていたけど、そういう事かB");
				as文章.Add("G00");
				as文章.Add("Cしかも、うにゅうそっくりなんだってB");
				as文章.Add("G11");
				as文章.Add("C…………B");
				as文章.Add("@速攻で、退治しに行くぞBE");
			}
			else if (iイベント番号 == 1)
			{
				as文章.Add("G10");
				as文章.Add("注意しろ！B");
				as文章.Add("@何か巨大な物体が接近しているぞB");
				as文章.Add("G01");
				as文章.Add("Cうわ～、なんかやばい雰囲気だねBE");
			}
			else if (iイベント番号 == 2)
			{
				as文章.Add("G00");
				as文章.Add("やったあ！！B");
				as文章.Add("@でも、なんだったんだろうね～？B");
				as文章.Add("G11");
				as文章.Add("C全く、迷惑な奴らだったなBE");
			}
			else if (iイベント番号 == 11)
			{
				as文章.Add("G00");
				as文章.Add("うわぁああB");
				as文章.Add("@やられちゃったよ～B");
				as文章.Add("G10");
				as文章.Add("Cいったん退いて、体勢を立て直すぞBE");
			}

			// Clears the visible lines so text from the previous event does not stay on screen.
			for (int i = 0; i < Sテキストバッファ高; i++)
			{
				sテキストバッファ[i] = "";
			}

			// キャラクタ
			iイベントキャラ = 0;
			// The portrait starts as the player image in row 0 until the script changes it.
			iイベントＣタイプ = 0;
		}

		//-----------------------------------------------------------------------------
		// プレイヤーＨＰ減算
		// 引　数：減少値
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void DecreaseHP(int i減少値)
		{
			// ダメージ表示
			DamageAdd((int)fＰＸ, (int)fＰＹ, i減少値);

			// ＨＰ減算
			iＰＨＰ -= i減少値;

			// 上限下限
			if (iＰＨＰ > IＰ最大ＨＰ)
			{
				// A negative value heals, so the upper clamp keeps HP at or below 1000.
				iＰＨＰ = IＰ最大ＨＰ;
			}
			if (iＰＨＰ <= 0)
			{
				// At zero HP the defeat script, event 11, starts at once. Invulnerability and the
				// damage sound below still run on this hit.
				iＰＨＰ = 0;
				// ゲームオーバー（戦闘死）
				iイベント番号 = 11;
				EventInit();
				iゲーム状態 = I状態＿イベント;
			}

			// 無敵
			bＰ無敵フラグ = true;
			iＰ無敵カウンタ = 0;

			// ＳＥ
			DX.PlaySoundMem(iＳＥＳＨ[7], DX.DX_PLAYTYPE_BACK);
		}
		//-----------------------------------------------------------------------------
		// プレイヤーＭＰ減算
		// 引　数：減少値
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void DecreaseMP(int i減少値)
		{
			// ダメージ表示
			DamageAdd((int)(opオプション[I保存フレーム - 1].fＸ), (int)(opオプション[I保存フレーム - 1].fＹ), i減少値);

			// ＭＰ減算
			iＯＭＰ -= i減少値;

			// 上限下限
			if (iＯＭＰ <= 0)
			{
				// MP stops at 0 and is not clamped above. Unlike DecreaseHP, there is no defeat
				// and no sound here.
				iＯＭＰ = 0;
			}

			// 無敵
			bＯ無敵フラグ = true;
			iＯ無敵カウンタ = 0;
		}
		//-----------------------------------------------------------------------------
		// スコア加算
		// 引　数：点数
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void ScoreAdd(int i加算スコア)
		{
			// Caps the score at 10^8 - 1 = 99999999, the largest value that fits the 8-digit
			// display.
			iスコア += i加算スコア;
			if (iスコア >= Math.Pow(10, Iスコア桁数))
			{
				iスコア = (int)Math.Pow(10, Iスコア桁数) - 1;
			}
			if (iハイスコア < iスコア)
			{
				// The high score rises together with the score during play.
				iハイスコア = iスコア;
			}
		}
		//-----------------------------------------------------------------------------
		// 爆破追加
		// 引　数：座標、タイプ
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void ExposionAdd(int wiＸ, int wiＹ, int wiタイプ)
		{
			// Uses the first slot with a zero valid flag. When all 20 slots are in use, the
			// explosion is dropped and the counter is not changed.
			int i添字 = 0;
			// 空き検索
			for (i添字 = 0; i添字 < I爆破最大数; i添字++)
			{
				if (ex爆破[i添字].GetValidFlag() == 0)
				{
					break;
				}
			}
			if (i添字 < I爆破最大数)
			{
				ex爆破[i添字].Init(wiＸ, wiＹ, wiタイプ);
				// The use counter rises only when a slot was actually filled.
				i爆破使用数++;
			}
		}
		//-----------------------------------------------------------------------------
		// ダメージ追加
		// 引　数：座標、ダメージ値
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void DamageAdd(int wiＸ, int wiＹ, int iダメージ値)
		{
			// Same first-free-slot search as ExposionAdd. With all 20 damage slots taken, the
			// number is not shown.
			int i添字 = 0;
			// 空き検索
			for (i添字 = 0; i添字 < Iダメージ最大数; i添字++)
			{
				if (dmダメージ[i添字].GetValidFlag() == 0)
				{
					break;
				}
			}
			if (i添字 < Iダメージ最大数)
			{
				dmダメージ[i添字].Init(wiＸ, wiＹ, iダメージ値);
				iダメージ使用数++;
			}
		}
		//-----------------------------------------------------------------------------
		// 掠り
		// 引　数：敵番号、敵ＩＤ
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void Graze(int wi敵番号, int wi敵ＩＤ)
		{
			// 敵からの掠りで干渉させる
			en敵[wi敵番号].GrazeUp(wi敵ＩＤ);

			// 掠り
			Graze();
		}
		//-----------------------------------------------------------------------------
		// 掠り
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void Graze()
		{
			// ポップ
			PopAdd((int)fＰＸ + IＰＴＨサイズ, (int)fＰＹ, "graze", DX.GetColor(255, 255, 0));

			// 掠り数加算
			iＰ掠り数++;

			// ＳＥ
			DX.PlaySoundMem(iＳＥＳＨ[5], DX.DX_PLAYTYPE_BACK);
		}
		//-----------------------------------------------------------------------------
		// ポップ追加
		// 引　数：表示座標、文字列、色
		// 戻り値：void
		//-----------------------------------------------------------------------------
		public static void PopAdd(int wiＸ, int wiＹ, string ws文字, int wi色)
		{
			// First-free-slot search over 50 pops. A full pool drops the new text without notice.
			int i添字 = 0;
			// 空き検索
			for (i添字 = 0; i添字 < Iポップ最大数; i添字++)
			{
				if (poポップ[i添字].GetValidFlag() == 0)
				{
					break;
				}
			}
			if (i添字 < Iポップ最大数)
			{
				poポップ[i添字].Init(wiＸ, wiＹ, ws文字, wi色);
				iポップ使用数++;
			}
		}
		//-----------------------------------------------------------------------------
		// 改行
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void Kaigyou()
		{
			// Moves the cursor to the start of the next line.
			i描画カーソルＹ++;
			i描画カーソルＸ = 0;

			if (i描画カーソルＹ >= Sテキストバッファ高)
			{
				for (int i = 1; i < Sテキストバッファ高; i++)
				{
					sテキストバッファ[i - 1] = sテキストバッファ[i];
				}
				sテキストバッファ[Sテキストバッファ高 - 1] = "";
				i描画カーソルＹ--;
			}
		}
		//-----------------------------------------------------------------------------
		// アクト画面描画
		// 引　数：void
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void DrawActScreen()
		{
			// Draws back to front: background, bombs, enemies, explosions, option, player, damage
			// numbers, pops, shots, foreground strip, status bars and then the state overlay.
			int cnt = 0;
			int iＣタイプ = 0;
			int iアニメ = 0;
			int i合計スコア = 0;


			// 画面を初期化
			DX.ClearDrawScreen();

			// 背景
			DX.DrawRectGraph(-iスクロールＸ１ + I画面幅, IマップベースＹ, 0, 0, iスクロールＸ１, 400, i背景ＧＨ[0], DX.FALSE, DX.FALSE);
			// Wraps the 800-pixel background. With a scroll of 200, source x 0 to 199 goes to
			// screen x 600 and source x 200 to 799 goes to screen x 0.
			DX.DrawRectGraph(0, IマップベースＹ, iスクロールＸ１, 0, I画面幅 - iスクロールＸ１, 400, i背景ＧＨ[0], DX.FALSE, DX.FALSE);


			// ボム描画
			cnt = 0;
			for (int i = 0; i < IＰボム最大上限; i++)
			{
				// cnt is passed by reference to Draw. The loop stops as soon as cnt equals the use
				// counter, which skips the rest of the array.
				bmボム[i].Draw(ref cnt);
				if (iＰボム使用数 == cnt)
				{
					break;
				}
			}

			// 敵描画
			cnt = 0;
			for (int i = 0; i < I敵最大数; i++)
			{
				en敵[i].Draw(ref cnt);
				if (i敵使用数 == cnt)
				{
					break;
				}
			}

			// 爆破描画
			cnt = 0;
			for (int i = 0; i < I爆破最大数; i++)
			{
				ex爆破[i].Draw(ref cnt);
				if (i爆破使用数 == cnt)
				{
					break;
				}
			}

			// オプション描画
			iＣタイプ = 0;
			// Dividing the frame counter by 30 gives frame 0 for the first half second and frame 1
			// for the second.
			iアニメ = i時間カウンタ  / 30;
			if (bＯ無敵フラグ == true)
			{
				// Invulnerability draws the option at half alpha with row 1. Blending is reset
				// right after so later draws are not affected.
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);
				iＣタイプ = 1;
			}
			DX.DrawGraph((int)(opオプション[I保存フレーム - 1].fＸ - IＯＴＨサイズ), IマップベースＹ + (int)(opオプション[I保存フレーム - 1].fＹ - IＯＴＨサイズ), iオプションＧＨ[iＣタイプ, iアニメ], DX.TRUE);
			if (bＯ無敵フラグ == true)
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
			}

			// プレイヤー描画
			if (bＰショットフラグ == true)
			{
				// The shooting look uses row 1 of the player images.
				iＣタイプ = 1;
			}
			else
			{
				iＣタイプ = 0;
			}
			iアニメ = i時間カウンタ / 30;
			if (bＰ無敵フラグ == true)
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);
			}
			DX.DrawGraph((int)(fＰＸ - IＰＴＨサイズ), IマップベースＹ + (int)(fＰＹ - IＰＴＨサイズ), iプレイヤーＧＨ[iＣタイプ, iアニメ], DX.TRUE);
			if (bＰ無敵フラグ == true)
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
			}


			// ダメージ描画
			cnt = 0;
			for (int i = 0; i < Iダメージ最大数; i++)
			{
				dmダメージ[i].Draw(ref cnt);
				if (iダメージ使用数 == cnt)
				{
					break;
				}
			}

			// ポップ描画
			cnt = 0;
			for (int i = 0; i < Iポップ最大数; i++)
			{
				poポップ[i].Draw(ref cnt);
				if (iポップ使用数 == cnt)
				{
					break;
				}
			}

			// プレイヤー弾描画
			cnt = 0;
			for (int i = 0; i < IＰ弾最大上限; i++)
			{
				ps弾[i].Draw(ref cnt);
				if (iＰ弾使用数 == cnt)
				{
					break;
				}
			}

			// 敵弾描画
			cnt = 0;
			for (int i = 0; i < IＥ弾最大上限; i++)
			{
				es弾[i].Draw(ref cnt);
				if (iＥ弾使用数 == cnt)
				{
					break;
				}
			}


			// ボス戦ＨＰバー
			if (bボス戦フラグ)
			{
				// The bar width is current HP * 700 / the HP of enemy type 15, multiplied before
				// dividing to keep integer precision. Half HP gives 350 pixels after the left edge
				// at x 50.
				DX.DrawBox(50, 40, 50 + en敵[iボス番号].GetHP() * 700 / et敵タイプ[15].iＨＰ, 45, DX.GetColor(255, 255, 0), DX.TRUE);
			}

			// 背景
			DX.DrawRectGraph(-iスクロールＸ２ + I画面幅, 310, 0, 0, iスクロールＸ２, 80, i背景ＧＨ[1], DX.TRUE, DX.FALSE);
			// Foreground strip drawn at y 310, 80 pixels tall, with transparency. It scrolls by
			// its own offset.
			DX.DrawRectGraph(0, 310, iスクロールＸ２, 0, I画面幅 - iスクロールＸ２, 80, i背景ＧＨ[1], DX.TRUE, DX.FALSE);

			// 見た目
			DX.DrawGraph(0, 0, i汎用ＧＨ[0], DX.FALSE);
			// Score and high score are drawn with zero-padded digit images into the top status
			// image.
			NumDraw(iスコア, 410, 7, Iスコア桁数);
			NumDraw(iハイスコア, 660, 7, Iスコア桁数);

			DX.DrawGraph(0, 390, i汎用ＧＨ[3], DX.FALSE);
			DX.DrawString(90, 397, SＰ弾名[iＰ選択弾], DX.GetColor(255, 255, 255));
			// HP and MP bars both reach 200 pixels at their maximums of 1000 and 3000.
			DX.DrawBox(270, 400, 270 + iＰＨＰ / 5, 410, DX.GetColor(0, 0, 255), DX.TRUE);
			DX.DrawBox(560, 400, 560 + iＯＭＰ / 15, 410, DX.GetColor(255, 0, 0), DX.TRUE);
			

			// イベント
			if (iゲーム状態 == I状態＿イベント)
			{
				// The event window is half transparent, and the portrait and text are drawn opaque
				// on top of it.
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 128);
				DX.DrawGraph(125, 63, i汎用ＧＨ[2], DX.TRUE);
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
				if (iイベントキャラ == 0)
				{
					DX.DrawGraph(148, 73, iプレイヤーＧＨ[iイベントＣタイプ, 0], DX.TRUE);
				}
				else
				{
					DX.DrawGraph(148, 73, iオプションＧＨ[iイベントＣタイプ, 0], DX.TRUE);
				}

				for (int i = 0; i < Sテキストバッファ高; i++)
				{
					// Lines are 17 pixels apart, starting at y 73.
					DX.DrawString(Iフォントサイズ + 172, 73 + i * (Iフォントサイズ + 1), sテキストバッファ[i], DX.GetColor(255, 255, 255));
				}

				if (bキーウェイトフラグ)
				{
					// The ▼ prompt toggles every 11 frames, because the counter must pass 10
					// first.
					if (i点滅カウンタ > I点滅時間)
					{
						i点滅カウンタ = 0;
						b点滅スイッチ = !b点滅スイッチ;
					}
					i点滅カウンタ++;
					if (b点滅スイッチ)
					{
						DX.DrawString(Iフォントサイズ + 172 + i描画カーソルＸ * (Iフォントサイズ + 1), 73 + i描画カーソルＹ * (Iフォントサイズ + 1), "▼", DX.GetColor(255, 255, 255));
					}
				}
			}
			// ポーズ
			else if (iゲーム状態 == I状態＿ポーズ)
			{
				DX.DrawBox(300, 130, 500, 230, DX.GetColor(0, 0, 0), DX.TRUE);

				DX.DrawString(350, 140, "ＰＡＵＳＥ", DX.GetColor(255, 255, 0));

				DX.DrawString(350, 170, "ゲームに戻る", DX.GetColor(255, 255, 255));
				DX.DrawString(350, 200, "タイトルに戻る", DX.GetColor(255, 255, 255));

				// Same 30-pixel arrow step as the title menu, for the two pause items.
				DX.DrawString(320, 170 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
			}
			// クリア
			else if (iゲーム状態 == I状態＿ゲームクリア)
			{
				// （レイヤー）
				DX.DrawGraph(250, 35, i汎用ＧＨ[5], DX.FALSE);

				// 撃破数
				NumDraw(iＰ撃破数, 420, 110, I撃破桁数);
				// 掠り数
				NumDraw(iＰ掠り数, 420, 160, I掠り桁数);
				// 時間
				NumDraw(i時間, 420, 210, I秒桁数);
				// Frames shown as two hundredths digits, so 59 frames shows as 97.
				NumDraw(i時間カウンタ * 99 / 60, 480, 210, I秒以下桁数);
				// ボーナス
				i合計スコア = iスコア + iＰ撃破数 * 500 + iＰ掠り数 * 100 + iＰＨＰ * 100 + iＯＭＰ * 100 + (240 - i時間) * 100;
				// The total is score + kills * 500 + grazes * 100 + HP * 100 + MP * 100 + (240 -
				// seconds) * 100. At 100 seconds the time term adds 14000, and past 240 seconds it
				// subtracts. The total is only computed for display.
				NumDraw(i合計スコア, 420, 260, Iスコア桁数);

				if (iクリアカウンタ >= I最大クリアカウンタ)
				{
					// The prompt appears only after the clear counter reaches 120 frames.
					DX.DrawString(310, 300, "Ｚキーを押して下さい", DX.GetColor(255, 255, 255));
				}
			}
			// ゲームオーバー
			else if (iゲーム状態 == I状態＿ゲームオーバー)
			{
				DX.DrawBox(290, 130, 510, 230, DX.GetColor(0, 0, 0), DX.TRUE);

				DX.DrawString(315, 140, "ＧＡＭＥ　ＯＶＥＲ", DX.GetColor(255, 255, 0));

				if (iオーバーカウンタ >= I最大オーバーカウンタ)
				{
					DX.DrawString(315, 170, "     リトライ     ", DX.GetColor(255, 255, 255));
					DX.DrawString(315, 200, "     タイトルに戻る", DX.GetColor(255, 255, 255));
					// The retry menu and arrow appear only after the game over counter reaches 60.
					DX.DrawString(325, 170 + 30 * iカーソル位置, "⇒", DX.GetColor(255, 255, 255));
				}
			}

			// ウィンドウに画面の内容を反映
			DX.ScreenFlip();
		}
		//-----------------------------------------------------------------------------
		// 数値描画
		// 引　数：数値、座標、最大桁数
		// 戻り値：void
		//-----------------------------------------------------------------------------
		private static void NumDraw(int i数値, int iＸ, int iＹ, int i最大桁数)
		{
			// Counts digits beyond the first. For 305, 10 and 100 are at most 305, so cnt is 2.
			int cnt = 0;
			// 桁数調査
			for (int i = 10; i <= i数値; i *= 10)
			{
				cnt++;
			}

			// 描画
			int num = 0;
			for (int i = 0; i < i最大桁数; i++)
			{
				// Positions past the value's own digits are drawn as 0, which pads on the left. A
				// value with more digits than the field shows only its low digits.
				if (i > cnt)
				{
					num = 0;
				}
				else
				{
					num = i数値 % 10;
				}
				// Digit i is drawn from the right edge leftward, 10 pixels per digit. Dividing by
				// 10 each pass moves to the next digit.
				DX.DrawGraph(iＸ + (i最大桁数 - 1 - i) * I数値画像幅, iＹ, i数字ＧＨ[num], DX.FALSE);
				i数値 /= 10;
			}
		}
		//-----------------------------------------------------------------------------
		// ロールデータ読み込み
		// 引　数：void
		// 戻り値：エラー値
		//-----------------------------------------------------------------------------
		private static int ReadEroleData()
		{
			// 配列初期化
			iロール数 = 0;
			// Clears every row so nothing from the previous stage's table remains.
			for (int i = 0; i < I最大ロール数; ++i)
			{
				rlロール[i].i秒 = 0;
				rlロール[i].iカウント = 0;
				rlロール[i].iＸ = 0;
				rlロール[i].iＹ = 0;
				rlロール[i].iタイプ = 0;
			}

			try
			{
				// The stage number picks the file, so stage 1 reads data/Erole1.csv as Shift_JIS
				// text.
				using (var fs = new System.IO.FileStream(Sデータフォルダ + "Erole" + iステージ数 + ".csv", System.IO.FileMode.Open, System.IO.FileAccess.Read))
				using (var sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					while (sr.Peek() != -1)
					{
						string[] ws行;
						// Splits on plain commas. Quoted fields that contain commas are not
						// handled.
						ws行 = sr.ReadLine().Split(',');

						// A line whose first field is empty after removing quotes ends reading,
						// even if more lines follow.
						if (ws行[0].Replace("\"", String.Empty) == String.Empty)
						{
							break;
						}
						// Lines whose first field starts with # are skipped as comment rows. All
						// other lines must have five integer columns.
						if (ws行[0].Replace("\"", String.Empty).Substring(0, 1) != "#")
						{
							rlロール[iロール数].i秒 = Int32.Parse(ws行[0]);
							rlロール[iロール数].iカウント = Int32.Parse(ws行[1]);
							rlロール[iロール数].iＸ = Int32.Parse(ws行[2]);
							rlロール[iロール数].iＹ = Int32.Parse(ws行[3]);
							rlロール[iロール数].iタイプ = Int32.Parse(ws行[4]);
							++iロール数;
						}
					}
					sr.Close();
					fs.Close();
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				// MessageBox here comes from Windows Forms. Both failure paths return -1, which
				// ActInit passes to Main as an error.
				System.Windows.Forms.MessageBox.Show("ロールデータが存在しません", "エラー");
				return -1;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("ロールデータ読み込み失敗\n" + ex.ToString(), "エラー");
				return -1;
			}
			return 0;
		}
		//-----------------------------------------------------------------------------
		// 敵データ読み込み
		// 引　数：void
		// 戻り値：エラー値
		//-----------------------------------------------------------------------------
		private static int ReadETypeData()
		{
			// Rows are stored into et敵タイプ in file order, with iカウント as the row index.
			string[] ws行;
			int iカウント = 0;

			// 配列初期化
			for (int i = 0; i < I敵タイプ最大数; ++i)
			{
				// Resets all 16 type rows before reading, so rows the file does not reach stay
				// zero.
				et敵タイプ[i].iＧＨ番号 = 0;
				et敵タイプ[i].iＨＰ = 0;
				et敵タイプ[i].i移動タイプ = 0;
				et敵タイプ[i].i弾タイプ = 0;
			}
			try
			{
				// Read once at startup from data/EType.csv in Shift_JIS. It uses the same
				// empty-line stop and # comment rules as the stage file.
				using (var fs = new System.IO.FileStream(Sデータフォルダ + "EType.csv", System.IO.FileMode.Open, System.IO.FileAccess.Read))
				using (var sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding("Shift_JIS")))
				{
					while (sr.Peek() != -1)
					{
						ws行 = sr.ReadLine().Split(',');

						if (ws行[0].Replace("\"", String.Empty) == String.Empty)
						{
							break;
						}
						if (ws行[0].Replace("\"", String.Empty).Substring(0, 1) != "#")
						{
							et敵タイプ[iカウント].iＧＨ番号 = Int32.Parse(ws行[0]);
							et敵タイプ[iカウント].iＨＰ = Int32.Parse(ws行[1]);
							et敵タイプ[iカウント].i移動タイプ = Int32.Parse(ws行[2]);
							et敵タイプ[iカウント].i弾タイプ = Int32.Parse(ws行[3]);
							++iカウント;
						}
					}
					sr.Close();
					fs.Close();
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				// Failure here makes GAMELoad return -1, and the program ends before the title
				// appears.
				System.Windows.Forms.MessageBox.Show("敵タイプデータが存在しません", "エラー");
				return -1;
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("敵タイプデータ読み込み失敗\n" + ex.ToString(), "エラー");
				return -1;
			}
			return 0;
		}
		#endregion
		#region 構造体
		//-----------------------------------------------------------------------------
		// 構造体
		//-----------------------------------------------------------------------------
		//
		// 敵拡張
		//
		public struct ETYPE
		{
			/// <summary>
			/// One row of EType.csv, with columns 0 to 3 in field order. iＨＰ of row 15 is the
			/// full-scale value for the boss health bar.
			/// </summary>
			public int iＧＨ番号;
			public int iＨＰ;
			public int i移動タイプ;
			public int i弾タイプ;
		};
		#endregion
	}
}
