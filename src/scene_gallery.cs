/*
 * Builds a gallery of 100 numbered panel thumbnails, shows the ones the player has cleared, blacks
 * out the rest, and keeps per-series and overall clear counts. Awake runs first and does all
 * setup. It loads 500 cleared flags from SaveData/Data.dat on non-Android platforms, fills the
 * static number lists in N, R, SR, SSR order, and clones one "comp" object per number into
 * ClearedComp in that same order. ReSetMiniPicsPosition and getPosX depend on that order, because
 * they find each panel by its running position in ClearedComp. Touches (through Update) and mouse
 * clicks (through OnGUI and OnMouseDown) both end in clicked, which enlarges a cleared panel and
 * moves the others off screen until the next click. The Up and Down buttons move Y_Index within
 * 0..36 rows, then re-lay the grid and call SetPerCent to relabel the series shown at the top.
 */
using UnityEngine;
using UnityScript.Lang;
using System.IO;                        //Fileを使用するために必要
using System.Text;                      //エンコーディングするために必要

[System.Serializable]

public class scene_gallery : MonoBehaviour {

    /// <summary>
    /// After makeNormalPanelArray this holds the boxed ints 1..80. Each number is both the texture
    /// name under Panel/ and the index read from bCleardArray.
    /// </summary>
    static public Array N_Panels;   //Normalパネルの埋め込み番号格納場所
    /// <summary>
    /// After makeRarePanelArray this holds 81..95.
    /// </summary>
    static public Array R_Panels;   //Rareパネルの埋め込み番号格納場所
    /// <summary>
    /// After makeSRarePanelArray this holds 96..99.
    /// </summary>
    static public Array SR_Panels;   //SRパネルの埋め込み番号格納場所
    /// <summary>
    /// After makeSSRarePanelArray this holds the single number 100.
    /// </summary>
    static public Array SSR_Panels;   //特殊スペシャルパネルの埋め込み番号格納場所
    /// <summary>
    /// Holds one cloned GameObject per panel, appended in N, R, SR, SSR order. Element z therefore
    /// belongs to panel number z+1, and its gui_front_for_gal.iNum is z+1.
    /// </summary>
    static public Array ClearedComp; //ゲーム配置コンプ配列
    /// <summary>
    /// The last pointer position. On Android it comes from the touch (origin at the bottom);
    /// elsewhere it comes from the GUI mouse event (origin at the top). clicked converts Y
    /// accordingly.
    /// </summary>
    static public int MouseX, MouseY;
    
    //以下、共有データ
    public int DefScreenWidth;         //表示領域_幅
    public int DefScreenHeight;        //表示領域_高
    /// <summary>
    /// Added to every thumbnail's X and subtracted from its Y in ReSetMiniPicsPosition. It is also
    /// subtracted from the pointer Y in clicked.
    /// </summary>
    public int DefFrameWidth;          //表示領域からの、パネルエリアのはみ幅
    public int DefPanelWidth;          //表示領域_幅
    public int DefPanelHeight;         //表示領域_高
    public int DefMiniPanelWidth;      //ミニパネル_幅
    public int DefMiniPanelHeight;     //ミニパネル_高
    public int DefMiniPanelLineCnt;    //ミニパネル、横並び数
    public int DefaultMiniPanelLineCount;  //ミニパネル、横並び数(小物用)
    
    /// <summary>
    /// Number of 48px rows the grid has scrolled. The OnGUI buttons keep it within 0..36. Each step
    /// moves every thumbnail by DefMiniPanelHeight, and SetPerCent picks the series label from it.
    /// </summary>
    public int Y_Index;                //何段目が表示されているか、を示す数、これを-NしたりもたすTop行などが移動

    /// <summary>
    /// Up button rectangle, computed in Awake so that it sits one button height directly above the
    /// Down button.
    /// </summary>
    public int ListMoveUpBtnW;
    public int ListMoveUpBtnH;
    public int ListMoveUpBtnX;
    public int ListMoveUpBtnY;
    
    /// <summary>
    /// Down button rectangle. Its X also bounds the area where clicked tests panel hits.
    /// </summary>
    public int ListMoveDnBtnW;
    public int ListMoveDnBtnH;
    public int ListMoveDnBtnX;
    public int ListMoveDnBtnY;

    /// <summary>
    /// Back button rectangle, placed in the bottom-right corner inside the frame.
    /// </summary>
    public int BackBtnW;
    public int BackBtnH;
    public int BackBtnX;
    public int BackBtnY;

    //********************クリア、累計数値
    public int[] CleardCountArray;      //各節、クリア数格納配列を持っている
    /// <summary>
    /// Indexed by series: 0..5 are the Normal sub-ranges, 6 is Rare, 7 is SR and 8 is panel 100.
    /// CleardCount increments both arrays together.
    /// </summary>
    public int[] CompleteCountArray;    //各節、累計数格納配列を持っている
    /// <summary>
    /// Number of cleared panels over all series; SetPerCent divides it by AllCompleteCount.
    /// </summary>
    public int AllCleardCount;          //オールクリア数
    /// <summary>
    /// Equals the number of panels counted, 100 after Awake. It is the divisor for the total
    /// percentage.
    /// </summary>
    public int AllCompleteCount;        //オール累計数
	//********************クリアした各節の配列、0=クリアしていない、1=クリアしている
	public bool[] bCleardArray;

    //********************1枚絵表示モード
    public bool bOneViewMode;           //1枚絵モードフラグ
    /// <summary>
    /// ClearedComp index of the enlarged panel. Its value matters only while bOneViewMode is true.
    /// </summary>
    public int iBigOne;                 //1枚絵表示するIndex番号
    
    //********************タッチ関連フラグ formマシン系(動きがあるとき)は、false
    static public bool bTouchOK;

    //***********************************************
    //  Start
    //***********************************************
    public void Start () {
    }

    //***********************************************
    //  Awake(自動呼び出され、初期化子的なもの)
    //***********************************************
    public void Awake () {
        int i;
	
        //************************************
        //特に初期化しなくてもつかえる
        //************************************
        iBigOne = 0;
        // While this is true, the Up, Down and Back buttons are not drawn, and the next click
        // restores the grid.
        bOneViewMode = false;           //通常モード
        // Arms the Android touch handler in Update so that the first touch is accepted.
        bTouchOK = true;                //タッチOK状態にしておく


        //************************************
        //  データ読み込み
        //************************************
        //---フラグ全初期化
		bCleardArray = new bool[500];
        // 500 slots, but the panel loops only read indices 1..100, since panel numbers start at 1.
        for(i=0; i<bCleardArray.Length; i++) bCleardArray[i] = false;

        //Unity Androidアプリの場合
        //【データ読み込み】
        if (Application.platform == RuntimePlatform.Android)
        {
        }
        else
        {
            //フォルダ存在チェック
            if(!Directory.Exists("SaveData"))   {
                // A relative path, so the folder is resolved against the process's working
                // directory.
                Directory.CreateDirectory("SaveData");
            }
             
            FileStream fs = null;
			// The save file is 500 booleans in a row. BinaryWriter stores each one as a single
			// byte and BinaryReader reads them back in the same order.
			if(File.Exists("SaveData/Data.dat")){
         
                //【ある場合】
                fs = new FileStream("SaveData/Data.dat", FileMode.Open, FileAccess.Read);
                // Closing fs later also ends this reader's use of the stream.
                BinaryReader sr = new BinaryReader(fs);
                fs.Seek (0, SeekOrigin.Begin);
  
                // A file shorter than 500 booleans makes ReadBoolean throw EndOfStreamException
                // partway through this loop.
                for(i=0; i<bCleardArray.Length; i++) bCleardArray[i] = sr.ReadBoolean ();
                fs.Close();
            
			}else{
                //【無い場合】
                fs = new FileStream("SaveData/Data.dat", FileMode.Create, FileAccess.Write);
                // When the file is missing, it is created with the 500 false flags just set, so
                // the next run finds a full-length file.
                BinaryWriter sw = new BinaryWriter(fs);
                fs.Seek (0, SeekOrigin.Begin);
  
                for(i=0; i<bCleardArray.Length; i++) sw.Write(bCleardArray[i]);
                fs.Close();
            
			}
        }

        //************************************
        //  基本的なデータ
        //************************************
        DefScreenWidth      = 480;
        // Layout assumes a 480x480 area, but the button Y positions below are measured from the
        // real Screen.height.
        DefScreenHeight     = 480;
        DefFrameWidth       = 48;
        DefPanelWidth       = 384;
        DefPanelHeight      = 384;
        DefMiniPanelLineCnt = 4;                                    //縦4列で
        DefaultMiniPanelLineCount = 4;                              //縦4列で
        // 384/2/4 = 48, which matches DefMiniPanelHeight and gives square thumbnails.
        DefMiniPanelWidth   = DefPanelWidth/2/DefMiniPanelLineCnt;  //48px x 48px
        DefMiniPanelHeight  = 48;


        //---ボタンは後で
        ListMoveDnBtnW      = 96;
        ListMoveDnBtnH      = 48;
        // 480 - 48 - 96 - 48 = 288. clicked() also uses this as the left edge of the button strip,
        // so panel hits are only tested left of this line.
        ListMoveDnBtnX      = DefScreenWidth - DefFrameWidth - ListMoveDnBtnW - 48;
        // For example, with Screen.height 800 this is 800-48-48-48 = 656.
        ListMoveDnBtnY      = Screen.height - DefFrameWidth  - ListMoveDnBtnH - 48;
        ListMoveUpBtnW      = 96;
        ListMoveUpBtnH      = 48;
        ListMoveUpBtnX      = ListMoveDnBtnX;
        // One button height (48) above the Down button, so it is 608 in the 800px example.
        ListMoveUpBtnY      = ListMoveDnBtnY - ListMoveUpBtnH;

        BackBtnW            = 48;
        BackBtnH            = 48;
        // 480-48-48 = 384. The Y below is Screen.height-96.
        BackBtnX            = DefScreenWidth - DefFrameWidth - BackBtnW;
        BackBtnY            = Screen.height - DefFrameWidth  - BackBtnH;

        //************************************
        //それぞれのパネルの情報を定義する。
        //************************************
        N_Panels      = new Array ();
        R_Panels      = new Array ();
        SR_Panels      = new Array ();
        SSR_Panels      = new Array ();
        ClearedComp   = new Array ();
        // Ten slots, of which CleardCount fills indices 0..8.
        CleardCountArray  = new int[10];
        CompleteCountArray= new int[10];
        for(i=0; i<CleardCountArray.Length; i++)    CleardCountArray[i] = 0;
        for(i=0; i<CompleteCountArray.Length; i++)  CompleteCountArray[i] = 0;
        AllCleardCount  = 0;
        AllCompleteCount= 0;
        
        // The call order fixes the order of ClearedComp, which ReSetMiniPicsPosition and the iNum
        // values rely on.
        makeNormalPanelArray();
        makeRarePanelArray();
        makeSRarePanelArray();
        makeSSRarePanelArray();

        
        //************************************
        // プレハブをインスタンス化して、
        // ClearedCompの数ぶんGameComp型のComponentを入れていく。
        //************************************
        string filename = null;
        Rect inset;

        //---Normal
        i=0;
        for(;i<N_Panels.length;i++){
            // GameObject.Find needs an active object named "comp" in the scene; each pass clones
            // it.
            ClearedComp.Add(Instantiate(GameObject.Find("comp")));      //プレハブを複製して、LISTにつっこむ
            filename = N_Panels[i].ToString();      //Normal配列に収められている番号を取り出し( N_Panels[i]を
            // Pads to three digits: 7 becomes "007" and loads Panel/007, while 100 stays "100".
            while(filename.Length < 3){ filename = "0"+filename; }      //0003とか、歯抜けてるとファイル名が取れないので、0000にしておく
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).texture = (Texture)Resources.Load ("Panel/"+filename);
            
            //サイズ指定していれても反映されないので、このシーン上で、改めて書き換え
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            // pixelInset is a Rect struct, so it is read, changed and assigned back. Width and
            // height each take one round trip.
            inset.width = DefMiniPanelWidth;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            inset.height= DefMiniPanelHeight;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            
            // 奥行きを
            SetPosZ(ClearedComp[ClearedComp.length-1] as GameObject, 399);

            //GUI_Frontにもわたしておく、PositionSetするときにつかう
            ((gui_front_for_gal)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (gui_front_for_gal))).iNum = ClearedComp.length;

			//クリアしているパネルか調査
			if(isExist((int) N_Panels[i]))
			{
	            CleardCount((int) N_Panels[i], true);
			}else{
	            CleardCount((int) N_Panels[i], false);
	            //色を塗る
	            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).color = Color.black;
			}
        }


        //---Rare
        for(i=0; i<R_Panels.length; i++){
            // Same steps as the Normal loop. These clones follow the 80 Normal ones, at
            // ClearedComp indices 80..94.
            ClearedComp.Add(Instantiate(GameObject.Find("comp")));      //プレハブを複製して、LISTにつっこむ
            filename = R_Panels[i].ToString();      //R配列を収められている番号を取り出し( R_Panels[i]を
            while(filename.Length < 3){ filename = "0"+filename; }      //0003とか、歯抜けてるとファイル名が取れないので、0000にしておく
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).texture = (Texture)Resources.Load ("Panel/"+filename);
            
            //サイズ指定していれても反映されないので、このシーン上で、改めて書き換え
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            inset.width = DefMiniPanelWidth;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            inset.height= DefMiniPanelHeight;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            
            // 奥行きをN群と同じでいい
            SetPosZ(ClearedComp[ClearedComp.length-1] as GameObject, 399);

            //GUI_Frontにもわたしておく、PositionSetするときにつかう
            ((gui_front_for_gal)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (gui_front_for_gal))).iNum = ClearedComp.length;
            
			//クリアしているパネルか調査
			if(isExist((int) R_Panels[i]))
			{
	            CleardCount((int) R_Panels[i], true);
			}else{
	            CleardCount((int) R_Panels[i], false);
	            //色を塗る
	            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).color = Color.black;
			}
        }

        //---SR
        for(i=0; i<SR_Panels.length; i++){
            // Same steps again; the SR clones take indices 95..98.
            ClearedComp.Add(Instantiate(GameObject.Find("comp")));      //プレハブを複製して、LISTにつっこむ
            filename = SR_Panels[i].ToString();      //SR配列を収められている番号を取り出し( SR_Panels[i]を
            while(filename.Length < 3){ filename = "0"+filename; }      //0003とか、歯抜けてるとファイル名が取れないので、0000にしておく
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).texture = (Texture)Resources.Load ("Panel/"+filename);
            
            //サイズ指定していれても反映されないので、このシーン上で、改めて書き換え
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            inset.width = DefMiniPanelWidth;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            inset.height= DefMiniPanelHeight;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            
            // 奥行きをN群と同じでいい            
            SetPosZ(ClearedComp[ClearedComp.length-1] as GameObject, 399);
            
            //GUI_Frontにもわたしておく、PositionSetするときにつかう
            ((gui_front_for_gal)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (gui_front_for_gal))).iNum = ClearedComp.length;
            
			//クリアしているパネルか調査
			if(isExist((int) SR_Panels[i]))
			{
	            CleardCount((int) SR_Panels[i], true);
			}else{
	            CleardCount((int) SR_Panels[i], false);
	            //色を塗る
	            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).color = Color.black;
			}
        }
        //---SSR
        for(i=0; i<SSR_Panels.length; i++){
            // Same steps again; the single SSR clone takes index 99.
            ClearedComp.Add(Instantiate(GameObject.Find("comp")));      //プレハブを複製して、LISTにつっこむ
            filename = SSR_Panels[i].ToString();      //SSR配列を収められている番号を取り出し( SSR_Panels[i]を
            while(filename.Length < 3){ filename = "0"+filename; }      //0003とか、歯抜けてるとファイル名が取れないので、0000にしておく
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).texture = (Texture)Resources.Load ("Panel/"+filename);
            
            //サイズ指定していれても反映されないので、このシーン上で、改めて書き換え
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            inset.width = DefMiniPanelWidth;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            inset = ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset;
            inset.height= DefMiniPanelHeight;
            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).pixelInset = inset;
            
            // 奥行きをN群と同じでいい            
            SetPosZ(ClearedComp[ClearedComp.length-1] as GameObject, 399);
            
            //GUI_Frontにもわたしておく、PositionSetするときにつかう
            ((gui_front_for_gal)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (gui_front_for_gal))).iNum = ClearedComp.length;
            
			//クリアしているパネルか調査
			if(isExist((int) SSR_Panels[i]))
			{
	            CleardCount((int) SSR_Panels[i], true);
			}else{
	            CleardCount((int) SSR_Panels[i], false);
	            //色を塗る
	            ((GUITexture)(ClearedComp[ClearedComp.length-1] as GameObject).GetComponent (typeof (GUITexture))).color = Color.black;
			}
        }


        //************************************
        // 一覧を出力するための演算をしておく
        // ここではみ出していたら、輪っかにしづらい
        //************************************
        ReSetMiniPicsPosition();

        //************************************
        // クリア割合を表示しておく
        //************************************
        SetPerCent();

    }

    //***********************************************
    //  Update
    //***********************************************
	public void Update () {

        //タッチがサポートされているプラットフォームのみ
        if(Application.platform == RuntimePlatform.Android){
            //タッチイズでも動くけど、メソッドの過呼吸になるのでしんどい
            if(0 < Input.touchCount){
                // bTouchOK gates capturing the position and clicked() to the touch's start, once a
                // touch. The coordinates then hold until the finger lifts and a new touch begins.
                if(Input.GetTouch(0).phase == TouchPhase.Began && bTouchOK == true){     //タッチ開始
                    // Touch coordinates have their origin at the bottom-left, which is why clicked
                    // does not flip this Y.
                    MouseX = (int)Input.GetTouch(0).position.x;
                    MouseY = (int)Input.GetTouch(0).position.y;
                    bTouchOK = false;
                    // MouseX and MouseY must be set before this call, because clicked reads them.
                    clicked(); //押されてた処理に飛ばし、実行(ポインタだいぶ違うけど)
                } 
                if(Input.GetTouch(0).phase == TouchPhase.Moved){     //タッチ中
                }
                if(Input.GetTouch(0).phase == TouchPhase.Ended){     //タッチ終了
                    // Re-arms the handler so that the next touch start is accepted.
                    bTouchOK = true;
                }
            }
        }
	}

    //***********************************************
    //   ポインティングされたとき(ポインティング)    
    //***********************************************
    public void OnMouseDown(){
        // On Android, Update already calls clicked for touches, so returning here avoids a second
        // call for the same tap.
        if(Application.platform == RuntimePlatform.Android ) {return;}
        clicked();
    }
    
    //***********************************************
    //   ポインティングされたときの実際の処理    
    //***********************************************
    public void clicked(){

        int z;
        int iBoardY;

        if(Application.platform == RuntimePlatform.Android ){
            // Touch positions have their origin at the bottom. GUI mouse positions have their
            // origin at the top, so the desktop value is flipped; both are shifted by the frame.
            iBoardY =  MouseY - DefFrameWidth;
        }else{
            // For example, with Screen.height 800 and a mouse Y of 100 from the top, this gives
            // 800-100-48 = 652.
            iBoardY = Screen.height - MouseY - DefFrameWidth;
        }

        //---フラグ状態によって、おもしろ処理を作る
        if(bOneViewMode == true){
                ((gui_front_for_gal)(ClearedComp[iBigOne] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetSmall();       //自分を縮小
                // Any click while a panel is enlarged undoes the view. ReSetMiniPicsPosition also
                // returns the panels that were sent off screen to their grid places.
                ReSetMiniPicsPosition();                                        //もともとのながれのばしょにかえちゃう
                iBigOne = 0;
                bOneViewMode = false;
                return;
        }
            
        //---スクロールしなくなる処理
        if(MouseX < ListMoveDnBtnX){
            for(z=0; z<ClearedComp.length; z++){
                // Only cleared panels can be enlarged, because isExist is checked with the panel
                // number held in iNum. The loop keeps going after a hit, so iBigOne ends at the
                // last panel that reports one.
                if(isExist(((gui_front_for_gal)(ClearedComp[z] as GameObject).GetComponent (typeof (gui_front_for_gal))).iNum)==true
                && ((gui_front_for_gal)(ClearedComp[z] as GameObject).GetComponent (typeof (gui_front_for_gal))).isInYour(MouseX,iBoardY)==true )
                {
                    ((gui_front_for_gal)(ClearedComp[z] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetPosition(DefFrameWidth, DefFrameWidth);       //クリック場所に持ってくる
                    ((gui_front_for_gal)(ClearedComp[z] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetBig();                  //自分を拡大
                    // The same click then skips ahead to the block below, which moves every other
                    // panel out of view.
                    iBigOne = z;                                                                                        //退避先を保持
                    bOneViewMode = true;
                }
            }
        }
                
        //---自分以外を、画面外に
        if(bOneViewMode == true){
            for(z=0; z<ClearedComp.length; z++){
                // (480, 480) is the far corner of the 480x480 layout area, outside the grid.
                if(iBigOne != z)    ((gui_front_for_gal)(ClearedComp[z] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetPosition(DefScreenWidth, DefScreenHeight);
            }
        }
    }

    //***********************************************
    //  ButtonクリックOnGUI    
    //***********************************************
    public void OnGUI(){
        
        //---マウスイベントかな？
        Event e = Event.current;

        // Updated only on mouse events; other GUI events leave the last position in place.
        if (Application.platform != RuntimePlatform.Android && e.isMouse){
            MouseX = (int)e.mousePosition.x;
            MouseY = (int)e.mousePosition.y;
        }


        // While a panel is enlarged, no buttons are drawn, so scrolling and leaving the scene wait
        // until the view is closed.
        if(bOneViewMode == false){

            //---行をうごかす
            if (GUI.Button (new Rect(ListMoveDnBtnX,ListMoveDnBtnY,ListMoveDnBtnW,ListMoveDnBtnH), "Down")){
                // 36 is the row where panel 100 begins in getPosY. At this limit, panel 100 sits
                // where panel 1 sits at Y_Index 0.
                if(Y_Index < 36 ){
                        Y_Index ++;
                        // Positions are recomputed before the labels so that the series name
                        // matches the new top row.
                        ReSetMiniPicsPosition();
                        SetPerCent();

                }
            }
    
            //---行をもとにもどす
            if (GUI.Button (new Rect(ListMoveUpBtnX,ListMoveUpBtnY,ListMoveUpBtnW,ListMoveUpBtnH), "Up")){
                // The lower bound keeps row 0, panels 1..4, from scrolling below its starting
                // place.
                if(Y_Index > 0 ){
                        Y_Index --;
                        ReSetMiniPicsPosition();
                        SetPerCent();

                        
                }
            }

            //---LoadLevel
            if (GUI.Button (new Rect(BackBtnX,BackBtnY,BackBtnW,BackBtnH), "Back")){
                // On other platforms, Back goes directly to scene_title.
                if(Application.platform == RuntimePlatform.Android ) {
                    // Android returns through scene_replay, which routes to the title.
                    Application.LoadLevel ("scene_replay");
                }else{  
                    Application.LoadLevel ("scene_title");  //タイトルに戻る
                }
            }

            

        }
    }


    //***********************************************
    //  状況テキストでクリア％を表示する    
    //***********************************************
    public void SetPerCent(){
        //---累計
        (GameObject.Find ("txAllPer").GetComponent (typeof (GUIText)) as GUIText).text = (AllCleardCount*100/AllCompleteCount).ToString()+"%";

	    // The total above uses integer division, so 37 of 100 shows "37%". daiMark's z is 500 when
	    // all are cleared, above the thumbnails' 399, and 0 otherwise.
	    if( AllCleardCount == AllCompleteCount){
	        SetPosZ(GameObject.Find ("daiMark"), 500);
	    }else{
	        SetPosZ(GameObject.Find ("daiMark"), 0);
	    }
        // The series that the top row shown belongs to, as an index of the count arrays.
        int iSeries;


        //---番号ごとに
        if(Y_Index <= 4){        //0-14
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-01";
            // Each branch covers Y_Index from its series' first row in getPosY (0, 5, 12, 17, 20,
            // 26, 29, 34, 36) to one below the next. For example, Y_Index 8 falls in 5..11 and
            // selects series 1, "01-02".
            iSeries = 0;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";

            // coMark uses the same z rule as daiMark, but for the one series selected. Its
            // percentage is integer too: 7 of 14 shows 50%.
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 11){        //15-35
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-02";
            // Panels 15..35 fill rows 5..10, and row 11 is the gap before the next block.
            iSeries = 1;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 16){        //36-49
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-03";
            // Panels 36..49 start at row 12.
            iSeries = 2;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 19){        //50-55
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-04";
            // Panels 50..55 start at row 17.
            iSeries = 3;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 25){        //56-73
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-05";
            // Panels 56..73 start at row 20.
            iSeries = 4;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 28){        //74-80
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-06";
            // Panels 74..80 start at row 26.
            iSeries = 5;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 33){        //81-95
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-07";
            // The Rare block, panels 81..95, starts at row 29.
            iSeries = 6;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 35){        //96-99
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-08";
            // The SR block, panels 96..99, starts at row 34.
            iSeries = 7;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }else if(Y_Index <= 36){        //100
            (GameObject.Find ("txSeries").GetComponent (typeof (GUIText)) as GUIText).text = "01-09";
            // Reached only at Y_Index 36, where panel 100's row is at the top.
            iSeries = 8;
            (GameObject.Find ("txCnt").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]).ToString()+"/"+(CompleteCountArray[iSeries]).ToString();
            (GameObject.Find ("txPer").GetComponent (typeof (GUIText)) as GUIText).text = (CleardCountArray[iSeries]*100/CompleteCountArray[iSeries]).ToString()+"%";
            if(CleardCountArray[iSeries] == CompleteCountArray[iSeries] ){
                SetPosZ(GameObject.Find ("coMark"), 500);
            }else{
                SetPosZ(GameObject.Find ("coMark"), 0);
            }
        }
    }



    //***********************************************
    //  生徒の座標を並びなおす
    //***********************************************
    public void ReSetMiniPicsPosition(){
        
        // For each list, i is the position within that list. i+baseXC is the matching ClearedComp
        // index and is passed to getPosX as j.
        int i=0;
        // Running offset into ClearedComp. It is 0 for Normal, then 80, 95 and 99, following the
        // order Awake appended clones in.
        int baseXC = 0;
        
        baseXC = 0;
        
        //---N群、5群
        for(i=0;i<N_Panels.length;i++){
            //Index 0
            ((gui_front_for_gal)(ClearedComp[i+baseXC] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetPosition(getPosX((int) N_Panels[i], i+baseXC)+DefFrameWidth,(getPosY((int) N_Panels[i], i+baseXC)-DefFrameWidth-DefMiniPanelHeight));
        }
        // For example, panel 20 at Y_Index 0 gets getPosX 48 + 48 = 96 and getPosY 192 - 48 - 48 =
        // 96.
        baseXC += N_Panels.length;
        
        //---R群、6群
        for(i=0;i<R_Panels.length;i++){
            //Index 0
            ((gui_front_for_gal)(ClearedComp[i+baseXC] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetPosition(getPosX((int) R_Panels[i], i+baseXC) + DefFrameWidth ,( getPosY((int) R_Panels[i], i+baseXC) - DefFrameWidth - DefMiniPanelHeight ));
        }
        // The SR clones start at index 95.
        baseXC += R_Panels.length;

        //---SR群、7群
        for(i=0;i<SR_Panels.length;i++){
            //Index 0
            ((gui_front_for_gal)(ClearedComp[i+baseXC] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetPosition(getPosX((int) SR_Panels[i], i+baseXC) + DefFrameWidth,( getPosY((int) SR_Panels[i], i+baseXC) - DefFrameWidth - DefMiniPanelHeight) );
        }
        // The last clone, panel 100, is at index 99.
        baseXC += SR_Panels.length;

        //---特別枠のたとえば100
        for(i=0;i<SSR_Panels.length;i++){
            //Index 0
            ((gui_front_for_gal)(ClearedComp[i+baseXC] as GameObject).GetComponent (typeof (gui_front_for_gal))).SetPosition(getPosX((int) SSR_Panels[i], i+baseXC)+DefFrameWidth,(getPosY((int) SSR_Panels[i], i+baseXC) - DefFrameWidth - DefMiniPanelHeight) );
        }

    }

    //***********************************************
    //  各パネル状態の配列を作る
    //***********************************************
    
    //---Nを作る
    public void makeNormalPanelArray(){
        // Emptied first so that calling the builder again does not add the numbers twice.
        N_Panels.clear ();
        int dr = 0;
        // These six ranges are the same bounds that CleardCount, getPosY and getPosX use to split
        // series 0..5, 80 numbers in all.
        for(dr=1;dr<=14;dr++){          //1-14
            N_Panels.Add(dr);
        }
        for(dr=15;dr<=35;dr++){         //15-35
            N_Panels.Add(dr);
        }
        for(dr=36;dr<=49;dr++){         //36-49
            N_Panels.Add(dr);
        }
        for(dr=50;dr<=55;dr++){         //50-55
            N_Panels.Add(dr);
        }
        for(dr=56;dr<=73;dr++){         //56-73
            N_Panels.Add(dr);
        }
        for(dr=74;dr<=80;dr++){         //74-80
            N_Panels.Add(dr);
        }
    }
    
    //---Rを作る
    public void makeRarePanelArray(){
        int dr = 0;
        R_Panels.clear ();
        // 15 numbers, which CleardCount counts under series 6.
        for(dr=81;dr<=95;dr++){         //81-95
            R_Panels.Add(dr);
        }
    }
    public bool isRarePanel(int i){
        // Uses the same bounds as makeRarePanelArray. getPosX and getPosY check it before the
        // Normal sub-ranges.
        return (81<=i && i<=95)?true:false;
    }
    

    
    //---Strongを作る
    public void makeSRarePanelArray(){
        int dr = 0;
        SR_Panels.clear ();
        // 4 numbers, counted under series 7.
        for(dr=96;dr<=99;dr++){         //96-99
            SR_Panels.Add(dr);
        }
    }
    public bool isSRarePanel(int i){
        return (96<=i && i<=99)?true:false;
    }
    
    //---SSRareを作る
    public void makeSSRarePanelArray(){
        SSR_Panels.clear ();
        // One number, counted under series 8.
        SSR_Panels.Add(100);
    }
    public bool isSSRarePanel(int i){
        // Logs "is100" every time it is called with 100. getPosX and getPosY both call it, so
        // every re-layout logs it.
        int iFlug;
        iFlug=0;
        if(i==100){
            Debug.Log("is100");
            iFlug=1;
        }
        return (iFlug==1)?true:false;
    }

    

    //---クリア件数を集計する
    public void CleardCount(int i,bool b){
        // Every call raises the totals; the cleared counts rise only when b is true.
        if(b == true){
            AllCleardCount ++;
        }
        AllCompleteCount ++;
        // Buckets by panel number: up to 14 gives 0, 35 gives 1, 49 gives 2, 55 gives 3, 73 gives
        // 4, 80 gives 5, 95 gives 6, 99 gives 7 and 100 gives 8. Number 90, for example, lands in
        // bucket 6. A number above 100 changes only the totals.
        if(i<=14){
            if(b == true){
                CleardCountArray[0] += 1;
            }
            CompleteCountArray[0] += 1;
        }else if(i<=35){
            if(b == true){
                CleardCountArray[1] += 1;
            }
            CompleteCountArray[1] += 1;
        }else if(i<=49){
            if(b == true){
                CleardCountArray[2] += 1;
            }
            CompleteCountArray[2] += 1;
        }else if(i<=55){
            if(b == true){
                CleardCountArray[3] += 1;
            }
            CompleteCountArray[3] += 1;
        }else if(i<=73){
            if(b == true){
                CleardCountArray[4] += 1;
            }
            CompleteCountArray[4] += 1;
        }else if(i<=80){
            if(b == true){
                CleardCountArray[5] += 1;
            }
            CompleteCountArray[5] += 1;
        }else if(i<=95){
            if(b == true){
                CleardCountArray[6] += 1;
            }
            CompleteCountArray[6] += 1;
        }else if(i<=99){
            if(b == true){
                CleardCountArray[7] += 1;
            }
            CompleteCountArray[7] += 1;
        }else if(i<=100){
            if(b == true){
                CleardCountArray[8] += 1;
            }
            CompleteCountArray[8] += 1;
        }
    }
    
    //---データ(iPhone)こみで、存在チェック
    public bool isExist(int i){
		// i must be within 0..499 or the array access throws IndexOutOfRangeException. Awake and
		// clicked pass panel numbers 1..100.
		return bCleardArray[i];
    }

    //---現在の指定iパネルの座標y, jは奥行き
    public int getPosY(int i, int j){
        // Row = (i-1-seriesStart)/4 + the series' first row. y = 480 - 48*row + 48*Y_Index, so a
        // larger row is lower and scrolling raises everything. For example, panel 20 gives
        // (19-14)/4 = 1, plus 5, row 6, so y = 480-288 = 192 at Y_Index 0. Numbers above 100 get
        // 0.
        return ( ( isSSRarePanel(i)!=true )? ( ( isSRarePanel(i)!=true )? ( ( isRarePanel(i)!=true )? ( ( i>14 )? ( ( i>35 )? ( ( i>49 )? ( ( i>55 )? ( ( i>73 )? ( ( i>80 )? 0 : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-73) / DefMiniPanelLineCnt + 26 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-55) / DefMiniPanelLineCnt + 20 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-49) / DefMiniPanelLineCnt + 17 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-35) / DefMiniPanelLineCnt + 12 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-14) / DefMiniPanelLineCnt + 5 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-0) / DefMiniPanelLineCnt + 0 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-80) / DefMiniPanelLineCnt + 29 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-95) / DefMiniPanelLineCnt + 34 )+(Y_Index*DefMiniPanelHeight ) ) ) : ( DefScreenHeight-DefMiniPanelHeight*( ((i-1)-99) / DefMiniPanelLineCnt + 36 )+(Y_Index*DefMiniPanelHeight ) ) );

    }

    
    //---現在の指定iパネルの座標x, jは奥行き
    public int getPosX(int i, int j){

        int iTmp;
        // j is the panel's ClearedComp index. For panel 100, j is 99, so (99-99)%4*48 places it in
        // column 0.
        if(isSSRarePanel(i)==true ){
            Debug.Log(((j-99) % DefMiniPanelLineCnt*DefMiniPanelWidth).ToString());
            // Repeats the expression logged on the previous line.
            iTmp = (j-99)  % DefMiniPanelLineCnt*DefMiniPanelWidth;
        }else{
            // Column = (j - series offset) % 4 * 48, which restarts at column 0 with each series.
            // For example, panel 20 with j 19 gives (19-14)%4 = 1, so x = 48. Normal series 0 uses
            // j itself, and numbers above 100 get 0.
            iTmp = ( ( isSRarePanel(i)!=true )? ( ( isRarePanel(i)!=true )? ( ( i>14 )? ( ( i>35 )? ( ( i>49 )? ( ( i>55 )? ( ( i>73 )? ( ( i>80 )?  0 : ( (j-73) % DefMiniPanelLineCnt * DefMiniPanelWidth )  ) : ( (j-55) % DefMiniPanelLineCnt * DefMiniPanelWidth ) ) : ( (j-49) % DefMiniPanelLineCnt * DefMiniPanelWidth )) : ( (j-35) % DefMiniPanelLineCnt * DefMiniPanelWidth) ) : ( (j-14) % DefMiniPanelLineCnt * DefMiniPanelWidth) ) : ( j % DefMiniPanelLineCnt * DefMiniPanelWidth) ) : ( (j-80) % DefMiniPanelLineCnt * DefMiniPanelWidth)  ) : ( (j-95) % DefMiniPanelLineCnt * DefMiniPanelWidth )  );
        }
        return iTmp;
    }

    //---指定オブジェクトの奥行きを設定する
    static void SetPosZ(GameObject obj, float z){
        // transform.position is a Vector3 struct, so only a copy with a new z written back moves
        // the object.
        Vector3 pos = obj.transform.position;
        pos.z = z;
        obj.transform.position = pos;
    }

	public void Main () {
	}
    
}
