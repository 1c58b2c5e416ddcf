/*
 * Runs one scene of a timed 3x3 sliding-picture puzzle. Awake loads the save files, lays out the
 * GUI elements, builds a board by a random walk of the blank away from the solved layout, and
 * picks the first picture. Pointer input reaches clicked through OnMouseDown, or through Update
 * for Android touches; clicked maps the point to a cell, slides the piece into the blank if the
 * two are neighbours, redraws, and tests for a solve. OnGUI drives every timer through countDown:
 * the opening count, the clear-time that also becomes the score, the flash and wait after a solve,
 * and the fades of the rarity markers. After a solve OnGUI steps through a short sequence and
 * builds the next board; when the clear-time runs out it saves progress and draws the game-over
 * buttons.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

/// <summary>
/// Scene main.
/// </summary>
[Serializable()]
public class scene_main : MonoBehaviour
{
	//static 設定
		[NonSerialized()]	public static UnityScript.Lang.Array g_Panels;
		/// <summary>
		/// g_Panels holds the nine cells, indexed as row * 3 + column. Each value is a piece number
		/// from 1 to 9, except that 3 never appears and 0 marks the blank. g_Fronts holds the
		/// cloned piece objects, with piece v at index v - 1.
		/// </summary>
		[NonSerialized()]	public static UnityScript.Lang.Array g_Fronts;
	//パネル位置
		[NonSerialized()]	public static int mx;
		/// <summary>
		/// Last pointer position. Mouse positions stored by OnGUI count y from the top, and touch
		/// positions stored by Update count y from the bottom; clicked converts each to board rows.
		/// </summary>
		[NonSerialized()]	public static int my;
	//クリア時
		[NonSerialized()]	public static bool bClear;
		/// <summary>
		/// bClear (above) is true from the solving click until OnGUI builds the next board, and it
		/// blocks clicks in the meantime. bGameOver is set once, when the clear-time reaches 0;
		/// after that a click loads the title scene.
		/// </summary>
		[NonSerialized()]	public static bool bGameOver;
		[NonSerialized()]	public static bool bSSLogs;
		/// <summary>
		/// Alpha of the white flash over the solved picture. It starts at 1 and drops by 0.08 per
		/// frame.
		/// </summary>
		[NonSerialized()]	public static float fFlash;
		/// <summary>
		/// Alphas of the three rarity markers. panels_init sets the matching one to 0, and OnGUI
		/// raises it by 0.01 per frame, so it takes about 100 frames to reach 1.
		/// </summary>
		[NonSerialized()]	public static float fRareFlash;
		[NonSerialized()]	public static float fSRareFlash;
		[NonSerialized()]	public static float fSSRareFlash;
		/// <summary>
		/// Hundredths of a second the solved picture stays after the flash: 50, 100, 150 or 200,
		/// depending on the tier.
		/// </summary>
		[NonSerialized()]	public static int iClearWaitCnt;
	//SS撮影用フラグ
		[NonSerialized()]	public static bool bTaihiForCapture;
		/// <summary>
		/// The three capture flags are set one per OnGUI call once the wait is over, in order, and
		/// are all cleared together before the next board is built. The picture is marked cleared
		/// when the second flag is set.
		/// </summary>
		[NonSerialized()]	public static bool bCaptureForCapture;
		[NonSerialized()]	public static bool bModosuForCapture;
	//クリアまでの時間
	[NonSerialized()]	public static int iClearTime;
	//スコア
	[NonSerialized()]	public static int iScore;
	//クリアしたパネル数
	[NonSerialized()]	public static int iClearedCount;
	//スタートカウント
	[NonSerialized()]	public static int iStartCount;
	// The part of a hundredth of a second that the timers have not taken yet.
	[NonSerialized()]	public static float fTickTime;
	//画面右下のストーリーモード表示マーク　オン・オフ
	[NonSerialized()]	public static int	iSoundMode;
	//次に表示するパネル配列
	[NonSerialized()]	public static UnityScript.Lang.Array g_PanelArray;
		/// <summary>
		/// Points one past the current picture, so g_PanelArray[nextPanel - 1] is the picture on
		/// the board.
		/// </summary>
		public int nextPanel; // g_PanelArrayの中身を順番に表示します。
	//ノーマルパネル配列
	[NonSerialized()]	public static UnityScript.Lang.Array N_Panels;
	//レアパネル配列
	[NonSerialized()]	public static UnityScript.Lang.Array R_Panels;
	//スーパーレアパネル配列
	[NonSerialized()]	public static UnityScript.Lang.Array SR_Panels;
	//スーパースペシャルレアパネル配列
	[NonSerialized()]	public static UnityScript.Lang.Array SSR_Panels;
	//クリアしたパネル配列
	[NonSerialized()]	public static UnityScript.Lang.Array cleardPanels;
	//WWW配列
	[NonSerialized()]	public static UnityScript.Lang.Array ClearedComp; //クリアしたパネルのコンプ絵の配列
	//WWW処理中はboolean配列を保存しない
	[NonSerialized()]	public static bool bWWW;
	//タッチ入力が有効
	[NonSerialized()]	public static bool bTouchOK;

	//SE
	public AudioClip cursor16;
	public AudioClip cursor21;
	public AudioClip cursor32;
	public AudioClip cursor33;
	public AudioClip cursor34;
	public AudioClip bom31_a;
	public AudioClip beep13;

	/// <summary>
	/// Loop counter shared by panels_init, updatePic, checkPanel, clicked and OnGUI. A call made
	/// inside one of those loops must not loop on it as well.
	/// </summary>
	public int PanelIndex; // public static では、ForLoopが正しく行えなかったので、いったんpublicにしている。
	/// <summary>
	/// Neighbour cell tested by movePanel; it is overwritten before each of its four checks.
	/// </summary>
	public int NeighborId;

	//ディレクトリ名
	[NonSerialized()]	public static string g_strDirName;

	//スプラッシュスクリーンサイズ
	public int DefScreenWidth;
	/// <summary>
	/// Awake assigns every Def field, so values set in the inspector are replaced.
	/// </summary>
	public int DefScreenHeight;
	//パネル一枚当たりの縁の幅
	public int DefFrameWidth;

	//パネル全体のサイズ
	public int DefPanelWidth;
	public int DefPanelHeight;
	//パネル横線ポジション
	public int DefRowXLine1;
	public int DefRowXLine2;
	public int DefRowXLine3;
	//パネル縦線ポジション
	public int DefRowYLine1;
	public int DefRowYLine2;
	public int DefRowYLine3;
	//画面外ポジション
	public int DefOuterX;
	public int DefOuterY;
	//クリアまでの時間Textのデフォルトポジション
	public int DefClearTextPosY;
	//クリアまでの時間の背景のデフォルトポジション
	public int DefTimeBackPosY;
	//スコアの背景のデフォルトポジション
	public int DefScoreBackPosY;
	//カウントダウンTextのデフォルトポジション
	public int DefCntTextPosY;
	//クリアまでの時間Textの待機ポジション
	public int DefClearTextOuterPosY;
	//GameOverのデフォルトポジション
	public int DefOverTextPosX;
	public int DefOverTextPosY;
	//Retryボタンのデフォルトポジション・サイズ
	public int DefRetryBtnPosX;
	public int DefRetryBtnPosY;
	public int DefRetryBtnHeight;
	public int DefRetryBtnWidth;
	//Tweetボタンのデフォルトポジション・サイズ
	public int DefTweetBtnPosX;
	public int DefTweetBtnPosY;
	public int DefTweetBtnHeight;
	public int DefTweetBtnWidth;
	//GameOver時の「パネルをそろえた回数」のデフォルトポジション・サイズ
	public int DefScoreTexPosX;
	public int DefScoreTexPosY;
	public int DefScoreTexHeight;
	public int DefScoreTexWidth;
	
	/// <summary>
	/// One flag per picture number (1 to 100 are used). It is saved as 500 one-byte booleans in
	/// SaveData/Data.dat.
	/// </summary>
	public bool[] bCleardArray;
	/// <summary>
	/// When false, every sound method except bgmStop plays nothing. The value is read from
	/// SaveData/Option.dat.
	/// </summary>
	public bool bOption_Sound;

	//GUITextureの位置・サイズを設定します。
	private void SetInsetX (string objName, float value)
	{
		// pixelInset is a struct, so it is copied, changed and assigned back; assigning
		// tex.pixelInset.x directly would not compile.
		GUITexture tex = (GUITexture)GameObject.Find(objName).GetComponent(typeof(GUITexture));
		Rect inset = tex.pixelInset;
		inset.x = value;
		tex.pixelInset = inset;
	}
	private void SetInsetY (string objName, float value)
	{
		GUITexture tex = (GUITexture)GameObject.Find(objName).GetComponent(typeof(GUITexture));
		Rect inset = tex.pixelInset;
		inset.y = value;
		tex.pixelInset = inset;
	}
	private void SetInsetWidth (string objName, float value)
	{
		GUITexture tex = (GUITexture)GameObject.Find(objName).GetComponent(typeof(GUITexture));
		Rect inset = tex.pixelInset;
		inset.width = value;
		tex.pixelInset = inset;
	}
	private void SetInsetHeight (string objName, float value)
	{
		GUITexture tex = (GUITexture)GameObject.Find(objName).GetComponent(typeof(GUITexture));
		Rect inset = tex.pixelInset;
		inset.height = value;
		tex.pixelInset = inset;
	}
	//GUITextの位置を設定します。
	private void SetOffsetX (string objName, float value)
	{
		// Same copy-and-assign pattern for the pixelOffset struct of the GUIText.
		GUIText txt = (GUIText)GameObject.Find(objName).GetComponent(typeof(GUIText));
		Vector2 offset = txt.pixelOffset;
		offset.x = value;
		txt.pixelOffset = offset;
	}
	private void SetOffsetY (string objName, float value)
	{
		GUIText txt = (GUIText)GameObject.Find(objName).GetComponent(typeof(GUIText));
		Vector2 offset = txt.pixelOffset;
		offset.y = value;
		txt.pixelOffset = offset;
	}

	/// <summary>
	/// The short clips share this object's AudioSource, so setting a new clip and playing it cuts
	/// off the one still sounding.
	/// </summary>
	public virtual void sePanelMove()
	{
		if (!bOption_Sound) {return;}
		audio.clip = cursor16;
		audio.Play();
	}
	public virtual void sePanelRare()
	{
		if (!bOption_Sound) {return;}
		((SoundEffect)GameObject.Find("SE").GetComponent(typeof(SoundEffect))).seRare();
	}
	public virtual void sePanelSRare()
	{
		if (!bOption_Sound) {return;}
		((SoundEffect)GameObject.Find("SE").GetComponent(typeof(SoundEffect))).seSRare();
	}
	/// <summary>
	/// Plays the go clip before the super special rare sound; both calls check bOption_Sound.
	/// </summary>
	public virtual void sePanelSSRare()
	{
		seGo();
		if (!bOption_Sound) {return;}
		((SoundEffect)GameObject.Find("SE").GetComponent(typeof(SoundEffect))).seSSRare();
	}
	public virtual void sePanelBuzzer()
	{
		if (!bOption_Sound) {return;}
		audio.clip = beep13;
		audio.Play();
	}
	
	public virtual void seClear()
	{
		if (!bOption_Sound) {return;}
		audio.clip = cursor32;
		audio.Play();
	}
	
	public virtual void bgmStart()
	{
		if (!bOption_Sound) {return;}
		((BackgroundMusic)GameObject.Find("BGM").GetComponent(typeof(BackgroundMusic))).Play();
	}
	/// <summary>
	/// Unlike the other sound methods, this one ignores bOption_Sound.
	/// </summary>
	public virtual void bgmStop()
	{
		((BackgroundMusic)GameObject.Find("BGM").GetComponent(typeof(BackgroundMusic))).Stop();
	}
	
	public virtual void seOver()
	{
		if (!bOption_Sound) {return;}
		audio.clip = bom31_a;
		audio.Play();
	}
	public virtual void seCountDown()
	{
		if (!bOption_Sound) {return;}
		audio.clip = cursor34;
		audio.Play();
	}
	public virtual void seGo()
	{
		if (!bOption_Sound) {return;}
		audio.clip = cursor21;
		audio.Play();
	}
	public virtual void seDesc()
	{
		if (!bOption_Sound) {return;}
		audio.clip = cursor33;
		audio.Play();
	}

	// Use this for initialization
	public virtual void  Awake ()
	{
		bOption_Sound = true;
		bCleardArray = new bool[500];
		int index;
		//SaveData
		for (index = 0;index < bCleardArray.Length;index++){
			bCleardArray[index] = false;
		}
		// On Android no file is read or written, so every flag stays false and sound stays on.
		if (Application.platform == RuntimePlatform.Android){
			//Androidの場合
		}else{
			// The SaveData path is relative to the working directory.
			if (!(Directory.Exists("SaveData"))){Directory.CreateDirectory("SaveData");}
			
			FileStream DataFile = null;
			// A missing Data.dat is created with 500 false bytes, so the next start can read it.
			if (File.Exists("SaveData/Data.dat")){
				DataFile = new FileStream("SaveData/Data.dat", FileMode.Open,FileAccess.Read);
				BinaryReader brBinary = new BinaryReader(DataFile);
				DataFile.Seek(0,SeekOrigin.Begin);
				// Reads exactly bCleardArray.Length booleans, one byte each. A shorter file makes
				// ReadBoolean throw EndOfStreamException.
				for (index = 0;index < bCleardArray.Length;index++){
					bCleardArray[index] = brBinary.ReadBoolean();
				}
				DataFile.Close();
			}else{
				DataFile = new FileStream("SaveData/Data.dat", FileMode.Create,FileAccess.Write);
				BinaryWriter bwBinary = new BinaryWriter(DataFile);
				DataFile.Seek(0,SeekOrigin.Begin);
				for (index = 0;index < bCleardArray.Length;index++){
					bwBinary.Write(bCleardArray[index]);
				}
				DataFile.Close();
			}
	
			if (File.Exists("SaveData/Option.dat")){
				DataFile = new FileStream("SaveData/Option.dat", FileMode.Open,FileAccess.Read);
				BinaryReader brBinary = new BinaryReader(DataFile);
				DataFile.Seek(0,SeekOrigin.Begin);
				// Option.dat holds a single boolean, the sound switch.
				bOption_Sound = brBinary.ReadBoolean();
				DataFile.Close();
			}else{
				DataFile = new FileStream("SaveData/Option.dat", FileMode.Create,FileAccess.Write);
				BinaryWriter bwBinary = new BinaryWriter(DataFile);
				DataFile.Seek(0,SeekOrigin.Begin);
				bwBinary.Write(bOption_Sound);
				DataFile.Close();
			}
			
		}
		
		//スプラッシュスクリーンサイズ
		DefScreenWidth = 480;
		// 480 also serves as the off-board x and y where flash, comp and the markers are parked.
		DefScreenHeight = 480;
		//パネル一枚当たりの縁の幅
		DefFrameWidth = 48;
		
		//パネル全体のサイズ
		DefPanelWidth = 384;
		DefPanelHeight = 384;
		//パネル横線ポジション
		DefRowXLine1 = DefPanelWidth / 3 * 1 + DefFrameWidth;
		DefRowXLine2 = DefPanelWidth / 3 * 2 + DefFrameWidth;
		DefRowXLine3 = DefPanelWidth / 3 * 3 + DefFrameWidth;
		//パネル縦線ポジション
		DefRowYLine1 = DefPanelHeight / 3 * 1;
		DefRowYLine2 = DefPanelHeight / 3 * 2;
		DefRowYLine3 = DefPanelHeight / 3 * 3;
		//画面外ポジション
		DefOuterX = 640;
		DefOuterY = 640;
		//クリアまでの時間Textのデフォルトポジション
		DefClearTextPosY = 16;
		//クリアまでの時間の背景のデフォルトポジション
		DefTimeBackPosY = 432;
		//スコアの背景のデフォルトポジション
		DefScoreBackPosY = 0;
		//カウントダウンTextのデフォルトポジション
		DefCntTextPosY = 480;
		//クリアまでの時間Textの待機ポジション
		DefClearTextOuterPosY = -96;
		// Applies the default positions to the timer background, the score background, the clear
		// text and the countdown text.
		SetInsetY("timeBack", DefTimeBackPosY);
		SetInsetY("scoreBack", DefScoreBackPosY);
		SetOffsetY("clear_text", DefClearTextPosY);
		SetOffsetY("CntTxt", DefCntTextPosY);
		//GameOverのデフォルトポジション
		DefOverTextPosX = 240;
		DefOverTextPosY = 224;
		//Retryボタンのデフォルトポジション・サイズ
		DefRetryBtnHeight = 48;
		DefRetryBtnWidth = 96;
		// 240 - 48 = 192 centres the 96-wide button on the 480 design width. The y values are
		// measured from Screen.height because GUI rectangles count from the top.
		DefRetryBtnPosX = DefScreenWidth / 2 - DefRetryBtnWidth / 2;
		DefRetryBtnPosY = Screen.height - 96;
		//Tweetボタンのデフォルトポジション・サイズ
		DefTweetBtnHeight = 48;
		DefTweetBtnWidth = 48;
		DefTweetBtnPosX = 384;
		DefTweetBtnPosY = Screen.height - 96;
		//GameOver時の「パネルをそろえた回数」のデフォルトポジション・サイズ
		DefScoreTexHeight = 48;
		DefScoreTexWidth = 96;
		DefScoreTexPosX = DefScreenWidth / 2 - DefScoreTexWidth / 2;
		DefScoreTexPosY = Screen.height - 192;
		
		bTouchOK = true;
		
		//クリアまでの時間初期化
		iStartCount = 300;
		// fTickTime is static and outlives a scene load, so it is zeroed here to keep leftover
		// time from carrying over.
		fTickTime = 0;
		//スコア初期化
		iScore = 0;
		//クリアしたパネル数初期化
		iClearedCount = 0;
		
		//SS撮影用フラグ
		bTaihiForCapture = false;
		bCaptureForCapture = false;
		bModosuForCapture = false;
		
		bWWW = false;
		// Must run before InitRandPanels, which writes into the nine-slot g_Panels created here,
		// and before getNextResName, which fills g_PanelArray.
		init_static_vars();
		//最初の値を入れます。
		InitRandPanels();
		//ディレクトリ名を、シーン開始時間から作成します。
		g_strDirName = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
		//今回画面に表示するパネルを格納した配列
		//次回配列を表示するための配列に、乱数を入れます。
			string next_res_name = getNextResName();
			// panels_init reads g_PanelArray[nextPanel - 1], so getNextResName must already have
			// advanced nextPanel.
			panels_init(next_res_name);
			// Moves the new pieces onto the cells of the shuffled board.
			updatePic();
	}
	/// <summary>
	/// Replaces the static collections with new empty ones (g_Panels with nine slots) and resets
	/// the flags. Statics outlive a scene load, so without this a reloaded scene would keep the
	/// last game's lists. iScore, iClearedCount and the timers are reset in Awake instead.
	/// </summary>
	public virtual void  init_static_vars ()
	{
		bGameOver = false;
		bSSLogs = false;
		bClear = false;
		g_Panels = new UnityScript.Lang.Array(9);
		g_Fronts = new UnityScript.Lang.Array();
		g_PanelArray = new UnityScript.Lang.Array();
		//静的変数を初期化します。
		//ノーマルパネル配列を初期化します。
		N_Panels = new UnityScript.Lang.Array();
		//レアパネル配列を初期化します。
		R_Panels = new UnityScript.Lang.Array();
		//スーパーレアパネル配列を初期化します。
		SR_Panels = new UnityScript.Lang.Array();
		//スーパースペシャルレアパネル配列を初期化します。
		SSR_Panels = new UnityScript.Lang.Array();
		//クリアしたパネル配列を初期化します。
		cleardPanels = new UnityScript.Lang.Array();
			//WWW配列を初期化します。
			ClearedComp = new UnityScript.Lang.Array();
		nextPanel = 0;
		fFlash = 1;
		fRareFlash = 1.0f;
		fSRareFlash = 1.0f;
		iClearWaitCnt = 0;
	}
	/// <summary>
	/// Shows the picture, tinted black, across the board area as the background behind the pieces.
	/// </summary>
	public virtual void  back_init (string res_name)
	{
		((GUITexture)GameObject.Find("back").GetComponent(typeof(GUITexture))).texture = (Texture)Resources.Load((("Panel/") + (res_name)));
		((GUITexture)GameObject.Find("back").GetComponent(typeof(GUITexture))).color = Color.black;
		SetInsetX("back", DefFrameWidth);
		SetInsetY("back", DefFrameWidth);
		SetInsetWidth("back", DefPanelWidth);
		SetInsetHeight("back", DefPanelHeight);
	}
	/// <summary>
	/// Loads the same picture into the flash element but parks it at the off-board position (480,
	/// 480); clicked moves it onto the board on a solve.
	/// </summary>
	public virtual void  flash_init (string res_name)
	{
		((GUITexture)GameObject.Find("flash").GetComponent(typeof(GUITexture))).texture = (Texture)Resources.Load((("Panel/") + (res_name)));
		SetInsetX("flash", DefScreenWidth);
		SetInsetY("flash", DefScreenHeight);
		SetInsetWidth("flash", DefPanelWidth);
		SetInsetHeight("flash", DefPanelHeight);
	}
	/// <summary>
	/// Same as flash_init, for the complete picture shown after a solve.
	/// </summary>
	public virtual void  comp_init (string res_name)
	{
		((GUITexture)GameObject.Find("comp").GetComponent(typeof(GUITexture))).texture = (Texture)Resources.Load((("Panel/") + (res_name)));
		SetInsetX("comp", DefScreenWidth);
		SetInsetY("comp", DefScreenHeight);
		SetInsetWidth("comp", DefPanelWidth);
		SetInsetHeight("comp", DefPanelHeight);
	}
	/// <summary>
	/// Sets up the board for a picture name such as "007". g_Fronts is only emptied here, not
	/// destroyed; OnGUI destroys the old pieces before calling this. The tier of the current
	/// picture then places each marker: the matching one goes to x 0 with alpha 0 for OnGUI to fade
	/// in, and the others go off-board.
	/// </summary>
	public virtual void  panels_init (string res_name)
	{
		g_Fronts.clear();
		back_init(res_name);
		flash_init(res_name);
		comp_init(res_name);
		// Starts at 1 because each piece's type is its own number. The count comes from g_Panels,
		// so nine pieces are made.
		for (PanelIndex = 1; PanelIndex <= g_Panels.length; PanelIndex++){
			front_init(PanelIndex, res_name);
		}
		//パネルをチェックします。
		if (isRarePanel(Convert.ToInt32(g_PanelArray[nextPanel - 1]))){
			sePanelRare();
			fRareFlash = 0;
			((GUITexture)GameObject.Find("raref").GetComponent(typeof(GUITexture))).color = new Color(0.5f,0.5f,0.5f,fRareFlash); // グレーに設定
			SetInsetX("raref", 0);
		}else{
			fRareFlash = 1.0f;
			SetInsetX("raref", DefScreenWidth);
		}
		if (isSRarePanel(Convert.ToInt32(g_PanelArray[nextPanel - 1]))){
			sePanelSRare();
			fSRareFlash = 0;
			((GUITexture)GameObject.Find("sraref").GetComponent(typeof(GUITexture))).color = new Color(0.5f,0.5f,0.5f,fSRareFlash); // グレーに設定
			SetInsetX("sraref", 0);
		}else{
			fSRareFlash = 1.0f;
			SetInsetX("sraref", DefScreenWidth);
		}
		if (isSSRarePanel(Convert.ToInt32(g_PanelArray[nextPanel - 1]))){
			sePanelSSRare();
			fSSRareFlash = 0;
			((GUITexture)GameObject.Find("ssraref").GetComponent(typeof(GUITexture))).color = new Color(0.5f,0.5f,0.5f,fSSRareFlash); // グレーに設定
			SetInsetX("ssraref", 0);
		}else{
			fSSRareFlash = 1.0f;
			SetInsetX("ssraref", DefScreenWidth);
		}
	}
	//パネル配列making
	//ノーマルパネル配列を作ります。
	public virtual void  makeNormalPanelArray ()
	{
		// Fills the normal tier with 1 to 80 in order, 80 entries in all.
		N_Panels.clear();
		int index;
		for (index = 1; index <= 14; index++){
			N_Panels.Add(index);
		}
		for (index = 15; index <= 35; index++){
			N_Panels.Add(index);
		}
		for (index = 36; index <= 49; index++){
			N_Panels.Add(index);
		}
		for (index = 50; index <= 55; index++){
			N_Panels.Add(index);
		}
		for (index = 56; index <= 73; index++){
			N_Panels.Add(index);
		}
		for (index = 74; index <= 80; index++){
			N_Panels.Add(index);
		}
	}
	//レアパネル配列を作ります。
	public virtual void  makeRarePanelArray ()
	{
		// The rare tier is 81 to 95, 15 entries; isRarePanel tests the same range.
		int index;
		R_Panels.clear();
		for (index = 81; index <= 95; index++){
			R_Panels.Add(index);
		}
	}
	public virtual bool isRarePanel (int i)
	{
		return (81 <= i && i <= 95)?true:false;
	}
	//スーパーレアパネル配列を作ります。
	public virtual void  makeSRarePanelArray ()
	{
		// The super rare tier is 96 to 99; isSRarePanel tests the same range.
		int index;
		SR_Panels.clear();
		for (index = 96; index <= 99; index++){
			SR_Panels.Add(index);
		}
	}
	public virtual bool isSRarePanel (int i)
	{
		return (96 <= i && i <= 99)?true:false;
	}
	//スーパースペシャルレアパネル配列を作ります。
	public virtual void  makeSSRarePanelArray ()
	{
		// The super special rare tier holds only 100.
		SSR_Panels.clear();
		SSR_Panels.Add(100);
	}
	public virtual bool isSSRarePanel (int i)
	{
		return (i == 100)?true:false;
	}
	//パネル配列を作成します。
	public virtual void  makePanelsArray ()
	{
		// Rebuilds the four tier lists, shuffles three of them, then draws 30 pictures into
		// g_PanelArray. Each draw takes the head of a tier list and removes it, so no picture
		// repeats within one array.
		int index;
		nextPanel = 0; //とりあえずリセットします。
		g_PanelArray.clear();
		//ノーマルパネル配列を作成します。
		makeNormalPanelArray();
		//レアパネル配列を作成します。
		makeRarePanelArray();
		//スーパーレアパネル配列を作成します。
		makeSRarePanelArray();
		//スーパースペシャルレアパネル配列を作成します。
		makeSSRarePanelArray();
		int rnd;
		int tmp;
		//ノーマルパネル配列をシャッフルします。
		for (index = 0; index < N_Panels.length; index++){
			// Swaps each position with a randomly picked one, in place.
			rnd = (int)(UnityEngine.Random.value * (N_Panels.length - 1));
			tmp = Convert.ToInt32(N_Panels[rnd]);
			N_Panels[rnd] = N_Panels[index];
			N_Panels[index] = tmp;
		}
		//レアパネル配列をシャッフルします。
		for (index = 0; index < R_Panels.length; index++){
			rnd = (int)(UnityEngine.Random.value * (R_Panels.length - 1));
			tmp = Convert.ToInt32(R_Panels[rnd]);
			R_Panels[rnd] = R_Panels[index];
			R_Panels[index] = tmp;
		}
		//スーパーレアパネル配列をシャッフルします。
		for (index = 0; index < SR_Panels.length; index++){
			rnd = (int)(UnityEngine.Random.value * (SR_Panels.length - 1));
			tmp = Convert.ToInt32(SR_Panels[rnd]);
			SR_Panels[rnd] = SR_Panels[index];
			SR_Panels[index] = tmp;
		}
		// SSR_Panels has a single entry, so it needs no shuffle.
		int normal;
		int rare;
		int super_rare;
		int s_super_rare;
		int max_num;
		//作る枚数だけループします。
		string tierLog = "->";
		// Each of the 30 draws builds cumulative bounds from the tiers that are still non-empty.
		// With all tiers present after a clear, the bounds are normal 960, rare 1200, super rare
		// 1210 (1205 when the head of SR_Panels is 97) and max 1211, so a normal picture comes
		// about 960 times in 1211.
		for (index = 0; index < 30; index++){
			normal = 0;
			rare = 0;
			super_rare = 0;
			s_super_rare = 0;
			max_num = 0;
			if (N_Panels.length > 0){
				normal = 960;
				max_num = normal;
			}
			// This is checked when the array is built. Awake builds the first array with
			// iClearedCount at 0, so the first 30 pictures of a game are all normal.
			if (iClearedCount > 0){
				if (R_Panels.length > 0){
					rare = normal + 240;
					max_num = rare;
				}
				if (SR_Panels.length > 0){
					// SR_Panels[0] is the shuffled head, the next super rare to be drawn. When it
					// is 97, its range is 5 wide instead of 10.
					if (SR_Panels[0].Equals(97)){
						super_rare = rare + 5;
						max_num = super_rare;
					}else{
						super_rare = rare + 10;
						max_num = super_rare;
					}
				}
				if (SSR_Panels.length > 0){
					s_super_rare = super_rare + 1;
					max_num = s_super_rare;
				}
			}
			//パネルの配分を決めるために、乱数を作成
			//乱数にしたがって、配列にパネルを追加します。
			rnd = (int)(UnityEngine.Random.value * max_num);
			// rnd runs from 1 to max_num, and the first tier whose upper bound holds it wins. With
			// bounds 960/1200/1210/1211, rnd 1000 gives a rare picture and 1211 gives the super
			// special rare.
			++rnd;
			if (rnd <= normal){
				g_PanelArray.Add(N_Panels[0]);
				N_Panels.RemoveAt(0); //先頭を削除します。
				tierLog = tierLog + ("N  ,");
			}
			else if (rnd <= rare){
				g_PanelArray.Add(R_Panels[0]);
				R_Panels.RemoveAt(0); //先頭を削除します。
				tierLog = tierLog + ("R  ,");
			}
			else if (rnd <= super_rare){
				g_PanelArray.Add(SR_Panels[0]);
				SR_Panels.RemoveAt(0); //先頭を削除します。
				tierLog = tierLog + ("SR ,");
			}
			else if (rnd <= s_super_rare){
				g_PanelArray.Add(SSR_Panels[0]);
				SSR_Panels.RemoveAt(0); //先頭を削除します。
				tierLog = tierLog + ("SSR,");
			}
			
		}
		string panelLog = "panels:";
		for (index = 0; index < g_PanelArray.length; index++){
			panelLog = panelLog + (g_PanelArray[index].ToString() + (","));
		}
		
		// Logs the tier letters and the picture numbers drawn.
		Debug.Log(tierLog);
		Debug.Log(panelLog);
	}
	//ファイル名の作成
	//String g_PanelArray[]配列から、次のファイル名を作成します。
	public virtual string getNextResName ()
	{
		// Rebuilds on the first call and after the 30th picture has been used; makePanelsArray
		// sets nextPanel back to 0.
		if (g_PanelArray.length == 0 || nextPanel >= g_PanelArray.length){ //使い切ったよ
			makePanelsArray(); //パネル配列を作る。
		}
		string tmp_str = g_PanelArray[nextPanel].ToString(); //次のパネルファイル名
		// Picture 7 becomes "007", while 100 stays "100"; the init methods load it as Panel/007.
		while (tmp_str.Length < 3){
			//文字列長が３に足りない場合は、「0」を付け足します。
			//Resource.Loadでは、「001」のようにファイル名を指定すると、「１」が参照されてしまうからです。
			tmp_str = "0" + tmp_str;
		}
		//次回用のパネル配列を作るために、ステップを1つ進めます。
		nextPanel++;
		Debug.Log("Next : " + tmp_str);
		return tmp_str;
	}
	/// <summary>
	/// Sets the solved layout with the blank at cell 2, then moves the blank play_cnt times to
	/// random neighbours. Each start can therefore be solved in play_cnt moves or fewer. It also
	/// sets iClearTime from play_cnt.
	/// </summary>
	public virtual void  InitRandPanels ()
	{
		//Randomで設置する場合
		g_Panels[0] = 1;
		g_Panels[1] = 2;
		g_Panels[2] = 0; //ここは空ける。
		g_Panels[3] = 4;
		g_Panels[4] = 5;
		g_Panels[5] = 6;
		g_Panels[6] = 7;
		g_Panels[7] = 8;
		g_Panels[8] = 9;
		int play_cnt;
		//最終的に並べ替えて、初期配置にするための回数
		int clearedSeg;
		// The move count follows a 30-clear cycle. Positions 0-4 give 1 to 5 moves; 5-9 a random 1
		// to 4; 10-14 a random 3 to 4; 15-17 a random 1 to 2; 18-21 a random 1 to 4; 22-26 five;
		// 27-28 six; and 29 seven. A random count runs one higher only when Random.value returns
		// exactly 1. For example, 33 clears gives clearedSeg 3 and 4 moves.
		clearedSeg = iClearedCount % 30;
		if (clearedSeg < 5){
			play_cnt = clearedSeg + 1;
		}else if (clearedSeg < 10){
			play_cnt = (int)(UnityEngine.Random.value * 4);
			play_cnt++;
			if (play_cnt < 1){play_cnt = 1;}
		}else if (clearedSeg < 15){
			play_cnt = (int)(UnityEngine.Random.value * 2);
			play_cnt += 3;
			if (play_cnt < 1){play_cnt = 1;}
		}else if (clearedSeg < 18){
			play_cnt = (int)(UnityEngine.Random.value * 2);
			play_cnt ++;
			if (play_cnt < 1){play_cnt = 1;}
		}else if (clearedSeg < 22){
			play_cnt = (int)(UnityEngine.Random.value * 4);
			play_cnt ++;
			if (play_cnt < 1){play_cnt = 1;}
		}else if (clearedSeg < 27){
			play_cnt = 5;
		}else if (clearedSeg < 29){
			play_cnt = 6;
			if (play_cnt < 1){play_cnt = 1;}
		}else{
			play_cnt = 7;
		}
		//上記配分にしたがって、最初の配置を、通常クリア時間で
		Debug.Log("times :" + play_cnt.ToString());
		// iClearTime is in hundredths of a second. With fewer than 5 clears, 4 moves give 500 (5
		// s). After that, each full 30 clears takes 100 off: 3 moves at 35 clears give (3 - 1) *
		// 100 = 200. 100 is the floor.
		if (iClearedCount < 5){
			iClearTime = (play_cnt + 1) * 100;
		}else{
			iClearTime = (play_cnt -(iClearedCount / 30)) * 100;
		}
		if (iClearTime < 100){iClearTime = 100;}
		int fromId;
		//いじった位置を代入する変数
		int toId;
		//ひとつ前にいじった位置を代入する変数
		toId = 2;
		// toId tracks the blank and fromId is the cell it came from, so a move never undoes the
		// one before it. Both start at 2, so the first move has no exclusion.
		fromId = 2;
		//いじった位置を代入するために一時的に使用する変数
		UnityScript.Lang.Array aPossible = new UnityScript.Lang.Array();
			int index;
			int nextId;
			int RandNum;
		for (index = 0; index < play_cnt; index++){
			aPossible.clear();
			//上記決めたパターン数の自動並び替えを行う
			if (toId % 3 < 2){
				nextId = toId + 1;
				if (fromId != nextId){aPossible.Add(nextId);}
			}
			if (toId % 3 > 0){
				nextId = toId - 1;
				if (fromId != nextId){aPossible.Add(nextId);}
			}
			if (toId + 3 < g_Panels.length){
				nextId = toId + 3;
				if (fromId != nextId){aPossible.Add(nextId);}
			}
			if (toId - 3 >= 0){
				nextId = toId - 3;
				if (fromId != nextId){aPossible.Add(nextId);}
			}
			// The clamps keep the index inside the list, which covers Random.value returning
			// exactly 1. The list is never empty, since every cell has at least two neighbours and
			// only one is excluded.
			RandNum = (int)(UnityEngine.Random.value * aPossible.length);
			if (RandNum < 0){RandNum = 0;}
			if (RandNum >= aPossible.length){RandNum = aPossible.length - 1;}
			Debug.Log("toId :" + RandNum.ToString());
			// Swapping the blank with the chosen neighbour is the same as sliding that piece into
			// the blank.
			exChangePanel(toId,Convert.ToInt32(aPossible[RandNum]));
			fromId = toId;
			toId = Convert.ToInt32(aPossible[RandNum]);
		}
		aPossible.clear();
	}
	/// <summary>
	/// Maps a point to a cell index 0..8 (row * 3 + column), or -1 outside the board. The columns
	/// include the frame offset: 48 to 176, 304 and 432 with the defaults. The rows are 0 to 128,
	/// 256 and 384, and the caller has already removed the frame from y.
	/// </summary>
	public virtual int getFromPanelId (int x, int y)
	{
		int fromId = -1;
		// Points left of the frame or below the board give -1. So do points past the third column
		// or row, because no branch matches them.
		if (x < DefFrameWidth || y < 0){return fromId;}
		if (x < DefRowXLine1){
			if (y < DefRowYLine1){
				fromId = 0;
			}else if (y < DefRowYLine2){
				fromId = 3;
			}else if (y < DefRowYLine3){
				fromId = 6;
			}
		}else if (x < DefRowXLine2){
			if (y < DefRowYLine1){
				fromId = 1;
			}else if (y < DefRowYLine2){
				fromId = 4;
			}else if (y < DefRowYLine3){
				fromId = 7;
			}
		}else if (x < DefRowXLine3){
			if (y < DefRowYLine1){
				fromId = 2;
			}else if (y < DefRowYLine2){
				fromId = 5;
			}else if (y < DefRowYLine3){
				fromId = 8;
			}
		}
		return fromId;
	}
	public virtual void  exChangePanel (int from, int to)
	{
		// Swaps two cells of g_Panels; every caller passes the blank as one of them.
		int tmp = Convert.ToInt32(g_Panels[from]);
		g_Panels[from] = g_Panels[to];
		g_Panels[to] = tmp;
	}
	public virtual void  movePanel (int iFromId)
	{
		// Tests the neighbours of the clicked cell for the blank in the order +3, -3, +1, -1, and
		// swaps with the first one found. There is only one blank, so at most one test can match.
		bool bMove = false;
		//移動可能かどうかをチェック
		//パネルが移動したらブール値はtrue
		NeighborId = (iFromId + 3);
		if (bMove == false && NeighborId < g_Panels.length && Equals(g_Panels[NeighborId], 0)){
			exChangePanel(iFromId, NeighborId);
			bMove = true;
		}
		NeighborId = (iFromId - 3);
		if (bMove == false && NeighborId >= 0 && Equals(g_Panels[NeighborId], 0)){
			exChangePanel(iFromId, NeighborId);
			bMove = true;
		}
		NeighborId = (iFromId + 1);
		// NeighborId % 3 != 0 stops a right move from wrapping to the next row: from cell 2, +1 is
		// 3 and is refused.
		if (bMove == false && NeighborId % 3 != 0 && Equals(g_Panels[NeighborId], 0)){
			exChangePanel(iFromId, NeighborId);
			bMove = true;
		}
		NeighborId = (iFromId - 1);
		// This is the column test on the clicked cell. From cell 3, -1 is 2, and 3 % 3 == 0
		// refuses it. From cell 0, NeighborId is -1, and the same test refuses it before the array
		// is indexed.
		if (bMove == false && ((NeighborId + 1) % 3 != 0) && Equals(g_Panels[NeighborId], 0)){
			exChangePanel(iFromId, NeighborId);
			bMove = true;
		}
		// A refused click plays the buzzer instead of the slide sound.
		if (bMove){
			sePanelMove();
		}
		else {
			sePanelBuzzer();
		}
	}
	/// <summary>
	/// Handles one pointer press at (mx, my). It is ignored while bClear is set and returns to the
	/// title after game over; otherwise it tries a move and checks for a solve.
	/// </summary>
	public virtual void  clicked ()
	{
		if (bClear){
			//Don't Move
		}else{
			if (bGameOver){
				Application.LoadLevel("scene_title");
			}else{
				int iBoardY;
				if (Application.platform == RuntimePlatform.Android){
					// A touch's y already counts from the bottom.
					iBoardY = my - DefFrameWidth;
					Debug.Log("Android");
				}else{
					// OnGUI mouse y counts from the top. The frame width is taken off on both paths
					// so the rows in getFromPanelId start at 0.
					iBoardY = Screen.height - my - DefFrameWidth;
					Debug.Log("NotAndRoid");
				}
				Debug.Log("mouse mx = " + mx.ToString() + ", my = " + my.ToString() + ", y = " + iBoardY.ToString());
				int iFromId;
				iFromId = getFromPanelId(mx,iBoardY);
				Debug.Log("iFromId = " + iFromId.ToString());
				// A click outside the board (-1) or on the blank (value 0) makes no move and no
				// sound.
				if (iFromId >= 0 && int.Parse(g_Panels[iFromId].ToString()) > 0){ // 空白パネルじゃないなら
					movePanel(iFromId);
					Debug.Log("movePanel");
				}
				//パネルをチェック
				updatePic(); // 今回のパネルに更新
				if (checkPanel()){//正しくそろったら
					// scene変数に、クリアしたパネルを登録しておきます。
					cleardPanels.Add(g_PanelArray[nextPanel - 1]);
					// On a solve, the complete picture and the flash are moved over the board,
					// every piece is set to type 0, and the flash starts at full alpha; OnGUI
					// carries out the rest.
					seClear();

					//画像をクリアした時の「ポン！」を呼び出します。
					SetInsetX("comp", DefFrameWidth);
					SetInsetY("comp", DefFrameWidth);
					SetInsetWidth("comp", DefPanelWidth);
					SetInsetHeight("comp", DefPanelHeight);
					SetInsetX("flash", DefFrameWidth);
					SetInsetY("flash", DefFrameWidth);
					SetInsetWidth("flash", DefPanelWidth);
					SetInsetHeight("flash", DefPanelHeight);
					for (PanelIndex = 0; PanelIndex < g_Fronts.length; PanelIndex++){
						((gui_front)(g_Fronts[PanelIndex] as GameObject).GetComponent(typeof(gui_front))).SetType(0);
					}
					fFlash = 1.0f;
					bClear = true;
					//クリアまでの時間用TextMeshを初期位置に戻す
					SetOffsetY("clear_text", DefClearTextPosY);
					//クリアまでの時間用のTextに、格納してあるTime値を登録
					((GUIText)GameObject.Find("clear_text").GetComponent(typeof(GUIText))).text = "+" + iClearTime.ToString();
					//コンプ写真を見せる時間を、パネルの配分に割り当てる
					if (isSSRarePanel(Convert.ToInt32(g_PanelArray[nextPanel - 1]))){
						// Wait after the flash, in hundredths of a second: 2 s for the super
						// special rare, down to 0.5 s for a normal picture.
						iClearWaitCnt = 200;
					}else if (isSRarePanel(Convert.ToInt32(g_PanelArray[nextPanel - 1]))){
						iClearWaitCnt = 150;
					}else if (isRarePanel(Convert.ToInt32(g_PanelArray[nextPanel - 1]))){
						iClearWaitCnt = 100;
					}else{
						iClearWaitCnt = 50;
					}
				}
			}
		}
	}
	public virtual void  updatePic ()
	{
		// Positions are built from the back element's inset, so the pieces follow it. Cell i goes
		// to column i % 3 and row i / 3, each 128 px with the defaults; cell 5 goes to back.x +
		// 256, back.y + 128.
		int x = (int)((GUITexture)GameObject.Find("back").GetComponent(typeof(GUITexture))).pixelInset.x;
		int y = (int)((GUITexture)GameObject.Find("back").GetComponent(typeof(GUITexture))).pixelInset.y;
		for (PanelIndex = 0; PanelIndex < g_Panels.length; PanelIndex++){
			// Skips the blank (0) and any number that has no cloned piece.
			if ((0 < int.Parse(g_Panels[PanelIndex].ToString())) && (int.Parse(g_Panels[PanelIndex].ToString())) <= g_Fronts.length){
				((gui_front)(g_Fronts[int.Parse(g_Panels[PanelIndex].ToString()) - 1] as GameObject).GetComponent(typeof(gui_front))).SetPosition(
				x + PanelIndex % 3 * (DefPanelWidth / 3),
				y + PanelIndex / 3 * (DefPanelHeight / 3
				));
			}
		}
	}
	public virtual bool checkPanel ()
	{
		// This local hides the static bClear and only holds the result. The board is solved when
		// cell i holds i + 1 and cell 2 holds 0, as in 1, 2, 0, 4, 5, 6, 7, 8, 9.
		bool bClear = true;
		for (PanelIndex = 0; PanelIndex < g_Panels.length; PanelIndex++){
			if (PanelIndex != 2){
				if (!Equals(g_Panels[PanelIndex], PanelIndex + 1)){
					bClear = false;
				}
			}else{
				if (!Equals(g_Panels[PanelIndex], 0)){
					bClear = false;
				}
			}
		}
		return bClear;
	}
	//PrefabからGameObjectを生成して、パネルにセット
	public virtual void  front_init (int iType, string strResName)
	{
		// Clones the scene object named front, adds it to g_Fronts, and sets it up through
		// gui_front with the picture name and iType. panels_init passes 1 to 9, so g_Fronts[v - 1]
		// is piece v.
		g_Fronts.Add(((GameObject) UnityEngine.Object.Instantiate(GameObject.Find("front"))));
		((gui_front)(g_Fronts[g_Fronts.length - 1] as GameObject).GetComponent(typeof(gui_front))).front_init(strResName);
		((gui_front)(g_Fronts[g_Fronts.length - 1] as GameObject).GetComponent(typeof(gui_front))).SetType(iType);
	}
	// Update is called once per frame
	public virtual void Update()
	{
		// Only Android touches are read here; other platforms reach clicked through OnMouseDown.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (0 < Input.touchCount)
			{
				// The position is taken and clicked runs only on the first frame of a touch, and
				// bTouchOK is re-armed when the touch ends.
				if ((Input.GetTouch(0).phase == TouchPhase.Began) && bTouchOK)
				{
					mx = (int)Input.GetTouch(0).position.x;
					my = (int)Input.GetTouch(0).position.y;
					bTouchOK = false;
					clicked();
				}
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{
				}
				if (Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					bTouchOK = true;
				}
				((GUIText)GameObject.Find("stAndDebText").GetComponent(typeof(GUIText))).text = "log : I am Player ";
			}
		}
	}
	public virtual void  OnMouseDown ()
	{
		// On Android, Update handles touches, so this method does nothing there. Elsewhere,
		// clicked uses the mx and my last stored by OnGUI.
		if (Application.platform == RuntimePlatform.Android)
		{
			return;
		}

			Debug.Log ("OnMouseDown ");
			clicked();

	}
	/// <summary>
	/// Takes the time of one frame off a timer that counts hundredths of a second. OnGUI runs
	/// several times a frame, so only its Repaint call counts. The timer stops at the next
	/// multiple of iStep, which the checks on it look for (an iStep of iCount stops at 0 alone),
	/// and the time left over is kept for the next frame.
	/// </summary>
	public virtual int countDown (int iCount, int iStep)
	{
		if (Event.current.type != EventType.Repaint){return iCount;}
		// At 60 frames a second, deltaTime is about 0.0167, which adds about 1.67 hundredths per
		// frame.
		fTickTime += 100 * Time.deltaTime;
		// For example, iCount 250 with iStep 100 caps the step at (249 % 100) + 1 = 50. The timer
		// stops at 200 even when fTickTime holds 60, and the spare 10 stays in fTickTime.
		int iTicks = Math.Min((int) fTickTime, (iCount - 1) % iStep + 1);
		fTickTime -= iTicks;
		return iCount - iTicks;
	}
	public virtual void  OnGUI ()
	{
		// Steps of 100 make the start count stop at 300, 200 and 100, so each one gets its sound
		// and the digit 3, 2 or 1.
		if (iStartCount > 0){
			//一定間隔で鳴らす。
			// Once, on the Repaint call that takes the time off.
			if (iStartCount % 100 == 0 && Event.current.type == EventType.Repaint){
				seCountDown();
				((GUIText)GameObject.Find("over_text").GetComponent(typeof(GUIText))).text = (iStartCount / 100).ToString();
				//Time.deltaTimeは前回FrameからのTime。
			}
			iStartCount = countDown(iStartCount, 100);

			// At 0 the game starts: the go sound and the music play, and the start overlay and its
			// text move off-screen to x 640.
			if (iStartCount == 0){
				seGo();
				bgmStart();
				SetInsetX("3x3stBack", DefOuterX);
				SetOffsetX("over_text", DefOuterX);
			}
		}else{
			Event e = Event.current;
			if (Application.platform == RuntimePlatform.Android)
			{
			}else{
				// Stores the position of every mouse event, so clicked called from OnMouseDown has
				// it.
				if (e.isMouse)
				{
					mx = (int)e.mousePosition.x;
					my = (int)e.mousePosition.y;
				}
			}
			
			//クリア後の動きどうするか
			if (bClear){
				// The flash fades over about 13 frames (1 / 0.08), and then the wait timer runs
				// down to 0.
				if (fFlash > 0){
					((GUITexture)GameObject.Find("flash").GetComponent(typeof(GUITexture))).color = new Color(1,1,1,fFlash);
					// The flash fades once a frame, on the Repaint call.
					if (Event.current.type == EventType.Repaint){fFlash -= 0.08f;}
				}else{
					fFlash = 0;
					// Once the wait is over, each later OnGUI call takes one step: set the first
					// flag; set the second and mark the picture cleared; set the third; then reset
					// and load the next board. These steps count OnGUI calls, not frames.
					if (iClearWaitCnt > 0){
						iClearWaitCnt = countDown(iClearWaitCnt, iClearWaitCnt);
					}else if (!bTaihiForCapture){
						bTaihiForCapture = true;
					}else if (!bCaptureForCapture){
						// bCleardArray is indexed by the picture number, 1 to 100.
						bCaptureForCapture = true;
						//クリアしたパネルのArrayに格納しておきます。(クリアした時間かせぎ対策／ストーリーモード用)
						bCleardArray[Convert.ToInt32(g_PanelArray[nextPanel - 1])] = true;
					}else if (!bModosuForCapture){
						bModosuForCapture = true;
					}else{
						bTaihiForCapture = false;
						bCaptureForCapture = false;
						bModosuForCapture = false;
						//クリアしたパネル数を増やします。
						iClearedCount++;
						//クリアまでの時間用TextMeshを初期位置に戻す
						SetOffsetY("clear_text", DefClearTextOuterPosY);
						//全部のパネルを破棄
						for (PanelIndex = 0; PanelIndex < g_Fronts.length; PanelIndex++){
							// The old pieces are destroyed here because panels_init only empties
							// the list.
							UnityEngine.Object.Destroy((UnityEngine.Object)g_Fronts[PanelIndex]);
						}

						g_Fronts.clear();
						//クリアフラグを元に戻す。
						bClear = false;
						//タッチはOK
						bTouchOK = true;
						// The time left is added to the score, for example 130 when solved with
						// 1.3 s remaining. The next board is then built the same way as in Awake.
						fFlash = 0;
						//スコアを加算しています。
						iScore += iClearTime;
			//最初の値を入れます。
			InitRandPanels();
			//次回配列を表示するための配列に、乱数を入れます。
			string next_res_name = getNextResName();
			// iClearedCount has already been increased, so the move count and time follow the next
			// step of the cycle.
			panels_init(next_res_name);
			updatePic();
		}
			}
			}else{
				//レアパネル
				if (fRareFlash < 1.0f){
					((GUITexture)GameObject.Find("raref").GetComponent(typeof(GUITexture))).color = new Color(0.5f,0.5f,0.5f, fRareFlash);		 // グレーに設定
					// The rare markers fade in by 0.01 a frame, on the Repaint call, after panels_init sets them to 0.
					if (Event.current.type == EventType.Repaint){fRareFlash += 0.01f;}
				}else{
					fRareFlash = 1.0f;
				}
				//スーパーレアパネル
				if (fSRareFlash < 1.0f){
					((GUITexture)GameObject.Find("sraref").GetComponent(typeof(GUITexture))).color = new Color(0.5f,0.5f,0.5f, fSRareFlash);		 // グレーに設定
					if (Event.current.type == EventType.Repaint){fSRareFlash += 0.01f;}
				}else{
					fSRareFlash = 1.0f;
				}
				//スーパースペシャルレアパネル
				if (fSSRareFlash < 1.0f){
					((GUITexture)GameObject.Find("ssraref").GetComponent(typeof(GUITexture))).color = new Color(0.5f,0.5f,0.5f, fSSRareFlash);		 // グレーに設定
					if (Event.current.type == EventType.Repaint){fSSRareFlash += 0.01f;}
				}else{
					fSSRareFlash = 1.0f;
				}
				//クリアまで		 : 残り時間を減らす方式で、スコア表現を実装。
				if (iClearTime > 0){
					//時間表示 : X-Byoになってきたら、色を変えて行く
					if (iClearTime > 200){
						((GUIText)GameObject.Find("CntTxt").GetComponent(typeof(GUIText))).material.color = Color.white;
					}else if (iClearTime > 100){
						((GUIText)GameObject.Find("CntTxt").GetComponent(typeof(GUIText))).material.color = Color.yellow;
					}else{
						((GUIText)GameObject.Find("CntTxt").GetComponent(typeof(GUIText))).material.color = Color.red;
					}
					//10で割った商を表示。
					if (iClearTime % 10 == 0){
						((GUIText)GameObject.Find("CntTxt").GetComponent(typeof(GUIText))).text = (iClearTime / 10).ToString();
					}
					// Steps of 10 make the timer stop at every multiple of 10, so the display
					// above refreshes each tenth of a second: 500 shows "50", and 190 shows "19"
					// in yellow.
					iClearTime = countDown(iClearTime, 10);
				}else{
					// Time is up. The one-time block below stops the music, sets every piece to
					// type 0, shows the game-over background and saves the flags. The score and
					// buttons after it are drawn on every OnGUI call.
					iClearTime = 0;
					//GameOver
					if (!bGameOver){ //1度だけ動作するように設定している。（クリアフラグが経つ可能性があるので）
						seOver();
						bgmStop();
						bGameOver = true;
						for (PanelIndex = 0; PanelIndex < g_Fronts.length; PanelIndex++){
							((gui_front)(g_Fronts[PanelIndex] as GameObject).GetComponent(typeof(gui_front))).SetType(0);
						}
						SetInsetX("gover_back_ground", 0);
						((GUIText)GameObject.Find("over_text").GetComponent(typeof(GUIText))).text = string.Empty;
						((GUIText)GameObject.Find("over_text").GetComponent(typeof(GUIText))).fontSize = 96;
						SetOffsetX("over_text", DefOverTextPosX);
						SetOffsetY("over_text", DefOverTextPosY);
						((GUIText)GameObject.Find("CntTxt").GetComponent(typeof(GUIText))).material.color = Color.red;
						((GUIText)GameObject.Find("CntTxt").GetComponent(typeof(GUIText))).text = "0";
						//Data saving
						if (Application.platform == RuntimePlatform.Android){
							//Androidの場合
						}else{
							if (!(Directory.Exists("SaveData"))){Directory.CreateDirectory("SaveData");}
							// OpenOrCreate with a seek to 0 overwrites the 500 bytes in place; the
							// file Awake writes has the same length.
							FileStream DataFile = new FileStream("SaveData/Data.dat", FileMode.OpenOrCreate,FileAccess.Write);
							BinaryWriter bwBinary = new BinaryWriter(DataFile);
							DataFile.Seek(0,SeekOrigin.Begin);
							for (PanelIndex = 0;PanelIndex < bCleardArray.Length;PanelIndex++){
								bwBinary.Write(bCleardArray[PanelIndex]);
							}
							DataFile.Close();
						}
					}
					//ゲームオーバー
					//獲得スコア表現
					GUI.TextArea(new Rect(DefScoreTexPosX,DefScoreTexPosY,DefScoreTexWidth,DefScoreTexHeight),iClearedCount.ToString() + ("panels") + ("\r\n") + iScore.ToString() + ("points"));
					//次行くボタン
					if (Application.platform == RuntimePlatform.WindowsWebPlayer){
						// Both labels lead to the same action: save a screenshot named from the
						// current minute and load scene_replay.
						if (GUI.Button(new Rect(DefRetryBtnPosX,DefRetryBtnPosY,DefRetryBtnWidth,DefRetryBtnHeight), "Retry")){
							//スクリーンショットを保存
							Application.CaptureScreenshot("LoadReplay" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm") + ".png");
							Application.LoadLevel("scene_replay");
						}
					}else{
						if (GUI.Button(new Rect(DefRetryBtnPosX,DefRetryBtnPosY,DefRetryBtnWidth,DefRetryBtnHeight), "BackToTitle")){
							//スクリーンショットを保存
							Application.CaptureScreenshot("LoadReplay" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm") + ".png");
							Application.LoadLevel("scene_replay");
						}
					}
					//次行きツイートボタン
					if (GUI.Button(new Rect(DefTweetBtnPosX,DefTweetBtnPosY,DefTweetBtnWidth,DefTweetBtnHeight), "Tweet")){
						// Builds a tweet-intent address that carries the panel count and the
						// score, with %20 standing for spaces.
						string text = iClearedCount.ToString() + ("panels") + ("%20") + iScore.ToString() + ("points") + ("%20");
						text = ("https://twitter.com/intent/tweet?hashtags=byo_satsu_girl%2C") + ("&original_referer=&source=tweetbutton&text=") + (text);
						// On Android the Tweet button does nothing.
						if (Application.platform == RuntimePlatform.Android){
							return;
						}
						// In the web player the page opens through browser JavaScript; elsewhere
						// it opens through the system's URL handler.
						if (Application.isWebPlayer || Application.platform == RuntimePlatform.Android){
							Application.ExternalEval((("window.open('") + (text) + ("','tweet')")));
						}else{
							Application.OpenURL(text);
						}
					}
				}
			}
		}
	}
}
