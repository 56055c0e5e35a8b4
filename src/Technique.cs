/*
 * Drives the screen that replays a chosen solving strategy on a Rubik's cube, step by step or
 * continuously, forwards or backwards. Start looks up the buttons, texts and indicator arrows by
 * name, clones the J arrow and torus arrow twice, builds the cube and shows "Initial State" for
 * StrategyNo. Update handles Android exit keys and touch input, turns a layer a little each frame
 * while intRoteteDirection is above 0, and after each IntervalTime runs one step through
 * ExecuteTechnique. After each step it sets button visibility from StrategyStepNo against
 * maxStrategySteps, and may switch to the previous or next strategy. Static fields carry the
 * chosen strategy and mode between screens.
 */
#pragma warning disable 0219
#define DEBUG

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Technique : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads; the shown code never reads it.
    /// </summary>
    public static string GameKind = "3x3x3"; // "2x2x2", "3x3x3"
    public static float ScoreTime = 0f;    // かかった時間を保存する。排他処理不要
    /// <summary>
    /// Read as StrategyArr[StrategyNo - 1] in Start and Update, so it must be in
    /// 1..StrategyArr.Length before this screen starts; the default 0 is out of that range.
    /// </summary>
    public static int StrategyNo = 0;      // 1~StrategyArr.Length
    public static bool IsAutoPlay = false; // false:マニュアル、true:オート
    /// <summary>
    /// 0 is the initial state; during play it stays between 0 and maxStrategySteps and is shown as
    /// "Step N" in LevelText.
    /// </summary>
    public static int StrategyStepNo; // 現在、何手目か
    // 攻略法
    public static string[] StrategyArr =
    {
        "A-1", "A-2", "A-3", "A-4", "A-5", "A-6", "A-7", "A-8", "A-9",
        "B-1", "B-2", "B-3", "B-4", "B-5",
        "C-1", "C-2", "C-3", "C-4", "C-5",
        "D-1", "D-2", "D-3",
        "E-1", "E-2", "E-3", "E-4",
        "F-1", "F-2",
        "G-1", "G-2", "G-3", "G-4"       // 最新の攻略法



    };

    // 共通変数
    private int maxStrategySteps;    // 最大ステップ数
    /// <summary>
    /// While set, each interval increments StrategyStepNo and then runs that step.
    /// </summary>
    private bool isPlay;             // プレー
    /// <summary>
    /// While set, each interval runs the current step with the reverse flag and then decrements
    /// StrategyStepNo.
    /// </summary>
    private bool isPlayBack;         // プレーを戻す
    /// <summary>
    /// When set, the interval that runs a step clears isPlay and isPlayBack, so each press advances
    /// or rewinds one step only.
    /// </summary>
    private bool isStep;          // 1ステップずつ
    /// <summary>
    /// Seconds that must pass after formerTime before the next step, cube show or whole-cube
    /// rotation runs.
    /// </summary>
    private float IntervalTime = 1.2f;// 時間間隔

    /// <summary>
    /// Time.time when the last step ran; set in Start, so the first step waits a full IntervalTime.
    /// </summary>
    private float formerTime; // 前回の経過時間
    /// <summary>
    /// This flag and isNextStrategy ask for a strategy switch; Update does it only after play-back
    /// has reached step 0.
    /// </summary>
    private bool isBackStrategy; // 戻る
    private bool isNextStrategy; // 次へ
    /// <summary>
    /// Set on the first interval that finds step 0 with a switch pending, so the switch happens one
    /// interval later.
    /// </summary>
    private bool isChangeStrategy; // 攻略法を切り替える

    // 前処理変数
    private int MaxArr;
    private GameObject CanvasObj;
    private bool isPause;
    private Image PauseImage;
    private Text PauseText;
    GameObject TitleTextObj, LevelTextObj;
    private Text TitleText, LevelText;
    // Strategyメッセージ
    private Text MessageText; // 問題文
    private Text MessageText2; // メッセージ文
    private Image MessageImageJ; // メッセージ日本語
    private Image MessageImageE; // メッセージ英語

    // ルーブイ設定用
    GameObject RubikCube;
    /// <summary>
    /// Four-dimensional colour tables indexed [k,j,i,slot], as filled by SetCubeFaceColorGray.
    /// </summary>
    int[,,,] CubeColor, SetCubeColor;
    private GameObject OriginalCube;          // 複製元の立方体
    private GameObject[,,] CubeObj;         // 外側立方体
    private float fltCubeSpace = 2.2f;      // 立方体の間隔が変わっても、回転の動きは同じように見える

    GameObject RotateCube;                  // 回転対象立方体
    /// <summary>
    /// 0 means no layer is turning; above 0, Update calls RotateCuveSlowly every frame and starts
    /// no new step.
    /// </summary>
    private int intRoteteDirection;         // 回転する方向
    private float RotateCubeAngles;         // 回転させる角度
    private int iRotate, jRotate, kRotate;  // 回転する時のX軸、Y軸、Z軸の値
    private int MaxRotationStep = 10;       // 10で割って回転させている
    private int intRotationStep;
    private int MaxRubikRotationStep = 20;
    private int intRubikRotationStep;
    private int intRubikShowDirection;
    private float fltRubikShowAngle;
    private bool isRubikShow;
    private bool isRubikRotationReverse;    // 回転方向を逆にする
    private bool isRubikRotateForever;      // 連続回転するかどうか
    private int intRubikRotateDirection;
    private float fltRubikRotateAngle;
    private bool isRubikRotate;
    /// <summary>
    /// Set when the auto whole-cube rotation has been done.
    /// </summary>
    private bool isRubikRotated;            // 攻略法オート回転済み

    // オブジェクト設定
    GameObject floorObj;    // 床、色を変更する
    private GameObject objArrow, objRodCylinder, objTopCone, objBottomCone, objBottomCylinder, objBottomSphere;
    private GameObject objTorusArrow, objTorus, objCone1, objCone2, objCenterCylinder;
    // 2つ目
    private GameObject objArrow2, objRodCylinder2, objTopCone2, objBottomCone2, objBottomCylinder2, objBottomSphere2;
    // 3つ目
    private GameObject objArrow3, objRodCylinder3, objTopCone3, objBottomCone3, objBottomCylinder3, objBottomSphere3;
    // 矢印の向き調整
    private Quaternion rotationArrow = Quaternion.identity;
    // 2つ目
    private GameObject objTorusArrow2, objTorus2, objCone21, objCone22, objCenterCylinder2;
    // 3つ目
    private GameObject objTorusArrow3, objTorus3, objCone31, objCone32, objCenterCylinder3;

    // タップ開始の座標
    private Vector2 fingerStartPos = Vector2.zero;
    // タップしている座標
    private Vector2 fingerCurrentPos = Vector2.zero;
    // タップした時のキューブの座標
    private Vector3 fingerStartCubePos = Vector3.zero;
    // タップ中のキューブの座標
    private Vector3 fingerCurrentCubePos = Vector3.zero;
    // 回転の係数。指の動きにたいして、キューブがどれだけ回転するか
    // 値が大きいほどスライド時のキューブの回転が大きくなります
    private float coeffRotation = 0.3f;
    /// <summary>
    /// True while a drag is turning the cube.
    /// </summary>
    private bool isCubeRotate;              // キューブを回転させている状態

    Ray ray;
    RaycastHit hit;
    GameObject hitObj;
    // タップエフェクト
    GameObject HittingEffectCorrect;
    private AudioSource SEStart; // スタート画面に戻る
    private AudioSource SERotate; // ルービックキューブ回転音

    // ボタン設定用
    private Button BackButton, ToPlayButton;
    private Button BackStrategyButton, NextStrategyButton; // 2021/02/04
    private Button SoundButton, MuteButton, PlayButton, PauseButton;
    private Button PlayBackButton, StepForwardButton, StepBackButton;

    //2021/02/04 攻略法とプレーボタン切り替え用辞書
    private static Dictionary<string, int> fd;

    // Use this for initialization
    void Start()
    {

        // The screen is locked to portrait.
        Screen.orientation = ScreenOrientation.Portrait;


        // バナーを表示させる
        if (StartUP.bannerViewTop != null)
        {
            // The top banner is shown and the bottom one hidden, each only if it exists.
            StartUP.bannerViewTop.Show();
        }
        // 下のバナーを表示させない
        if (StartUP.bannerViewBottom != null)
        {
            StartUP.bannerViewBottom.Hide();
        }

        // ランダムシートを設定
        UnityEngine.Random.seed = Environment.TickCount;
        // 変数の初期化(ButtonのゲームオブジェクトをFindしていなかった)
        CanvasObj = GameObject.Find("Canvas");
        // スタート画面に戻るときのサウンド
        SEStart = CanvasObj.GetComponent<AudioSource>();
        // ボタンをFindする
        BackButton = GameObject.Find("BackButton").GetComponent<Button>(); // スタート画面へ戻る
        // GameObject.Find returns null for a missing name, so each lookup here needs an active
        // object with that exact name in the scene.
        ToPlayButton = GameObject.Find("ToPlayButton").GetComponent<Button>(); // 戻る
        BackStrategyButton = GameObject.Find("BackStrategyButton").GetComponent<Button>(); // 戻る攻略法
        NextStrategyButton = GameObject.Find("NextStrategyButton").GetComponent<Button>(); // 次の攻略法
        //2021/03/21:Text[Hide]のゲーム中に変更が残っていたので初期化
        BackStrategyButton.enabled = false;
        // The back and next strategy buttons start hidden, with no label; StrategyButtonEnable
        // later decides whether to show them.
        BackStrategyButton.GetComponent<Image>().enabled = false;
        BackStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
        NextStrategyButton.enabled = false;
        NextStrategyButton.GetComponent<Image>().enabled = false;
        NextStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
        SoundButton = GameObject.Find("SoundButton").GetComponent<Button>();
        MuteButton = GameObject.Find("MuteButton").GetComponent<Button>();
        PlayButton = GameObject.Find("PlayButton").GetComponent<Button>();
        PauseButton = GameObject.Find("PauseButton").GetComponent<Button>();
        PlayBackButton = GameObject.Find("PlayBackButton").GetComponent<Button>();
        StepForwardButton = GameObject.Find("StepForwardButton").GetComponent<Button>();
        StepBackButton = GameObject.Find("StepBackButton").GetComponent<Button>();

        // 戻るボタンを非表示
        PlayBackButton.enabled = false;
        // Play and PlayBack buttons take turns: the hidden one goes to sibling index 0, first in
        // its parent's draw order, and the shown one goes to index 50.
        PlayBackButton.GetComponent<Image>().enabled = false;
        PlayBackButton.transform.SetSiblingIndex(0); // Back Button: Sprite（非表示）にする
        StepBackButton.enabled = false;
        StepBackButton.GetComponent<Image>().enabled = false;
        // 攻略法ボタンは再生中は操作できないようにする
        StrategyButtonEnable();

        // StartUP.IsMute picks which click handler runs, so the saved sound state is set through
        // the same handler a tap would call.
        if (StartUP.IsMute)
        {
            SoundButton_Clicked(); //サウンドボタンをタップしたときのイベントを呼ぶ
        }
        else
        {
            MuteButton_Clicked(); //ミュートボタンをタップしたときのイベントを呼ぶ
        }

        floorObj = GameObject.Find("Floor");

        // Cleared each time this screen starts.
        Result.IsScoreRegistered = false; // 地道な対応

        PauseImage = GameObject.Find("PauseImage").GetComponent<Image>();
        PauseImage.enabled = false;
        PauseText = GameObject.Find("PauseText").GetComponent<Text>();
        PauseText.text = string.Empty;

        //2021/03/26 2.ルービックキューブの魅力をアップさせる｜文字数表示
        TitleTextObj = GameObject.Find("TitleText");
        TitleText = TitleTextObj.GetComponent<Text>();
        TitleText.text = StartUP.GameTitle; // ホーム画面でStartUP.GameTitleと同じ2x2, 3x3
        LevelTextObj = GameObject.Find("LevelText");
        LevelText = LevelTextObj.GetComponent<Text>();
        LevelText.text = string.Empty;

        MessageText = GameObject.Find("MessageText").GetComponent<Text>();
        MessageText.text = string.Empty;
        MessageText2 = GameObject.Find("MessageText2").GetComponent<Text>();
        MessageImageJ = GameObject.Find("MessageImageJ").GetComponent<Image>();
        MessageImageE = GameObject.Find("MessageImageE").GetComponent<Image>();
        // Clears both message texts; the message images are updated inside DisplayMessage2.
        DisplayMessage2(string.Empty, string.Empty); // 表示する時はstringをMessageにいれてくる

        // Any language other than English falls back to Japanese.
        if (StartUP.Language == InformationGetter.English)
        {
            ChangeToEnglish();
        }
        else
        {
            ChangeToJapanese();
        }

        #region ルービックキューブ設定

        // FindChild returns null for a missing child, and reading .gameObject from it then throws,
        // so the arrow hierarchy must have these exact child names.
        RubikCube = GameObject.Find("RubikCube");

        // 矢印=Jを作成する
        objArrow = RubikCube.transform.FindChild("Arrow").gameObject;
        objRodCylinder = objArrow.transform.FindChild("RodCylinder").gameObject;
        objTopCone = objArrow.transform.FindChild("TopCone").gameObject;
        objBottomCone = objArrow.transform.FindChild("BottomCone").gameObject;
        objBottomCylinder = objArrow.transform.FindChild("BottomCylinder").gameObject;
        objBottomSphere = objArrow.transform.FindChild("BottomSphere").gameObject;

        // トーラス矢印を作成する
        objTorusArrow = RubikCube.transform.FindChild("TorusArrow").gameObject;
        objTorus = objTorusArrow.transform.FindChild("Torus").gameObject;
        objCone1 = objTorusArrow.transform.FindChild("Cone1").gameObject;
        objCone2 = objTorusArrow.transform.FindChild("Cone2").gameObject;
        objCenterCylinder = objTorusArrow.transform.FindChild("CenterCylinder").gameObject;

        // 2015/3/4:フック - 複数矢印対応
        // 矢印=Jを消去する
        EraseArrow();
        // The first arrow's renderers are turned off before cloning, so the clones copy a hidden
        // arrow.
        EraseArrowBottom();
        // 矢印=トーラスを消去する
        EraseTorus();
        // 矢印=底辺無しの覆いを消去する
        objBottomCone.GetComponent<Renderer>().enabled = false;

        // 矢印=Jを作成する(2つ目、3つ目)
        Vector3 pos = new Vector3(0, 0, 0);
        // Clones are parented with worldPositionStays false, so the zero position and identity
        // rotation become their local transform under RubikCube.
        Quaternion qua = Quaternion.identity;
        qua.eulerAngles = new Vector3(0, 0, 0);
        objArrow2 = Instantiate(objArrow, pos, qua) as GameObject;
        objArrow2.transform.SetParent(RubikCube.transform, false);
        objRodCylinder2 = objArrow2.transform.FindChild("RodCylinder").gameObject;
        objTopCone2 = objArrow2.transform.FindChild("TopCone").gameObject;
        objBottomCone2 = objArrow2.transform.FindChild("BottomCone").gameObject;
        objBottomCylinder2 = objArrow2.transform.FindChild("BottomCylinder").gameObject;
        objBottomSphere2 = objArrow2.transform.FindChild("BottomSphere").gameObject;

        // 矢印=Jを消去する(2つ目、3つ目)
        EraseArrow2();
        EraseArrowBottom2();

        // 矢印=Jを作成する(3つ目)
        objArrow3 = Instantiate(objArrow, pos, qua) as GameObject;
        objArrow3.transform.SetParent(RubikCube.transform, false);
        objRodCylinder3 = objArrow3.transform.FindChild("RodCylinder").gameObject;
        objTopCone3 = objArrow3.transform.FindChild("TopCone").gameObject;
        objBottomCone3 = objArrow3.transform.FindChild("BottomCone").gameObject;
        objBottomCylinder3 = objArrow3.transform.FindChild("BottomCylinder").gameObject;
        objBottomSphere3 = objArrow3.transform.FindChild("BottomSphere").gameObject;

        // 矢印=Jを消去する(3つ目)
        EraseArrow3();
        EraseArrowBottom3();

        // トーラス矢印を作成する(2つ目)
        objTorusArrow2 = Instantiate(objTorusArrow, pos, qua) as GameObject;
        objTorusArrow2.transform.SetParent(RubikCube.transform, false);
        objTorus2 = objTorusArrow2.transform.FindChild("Torus").gameObject;
        objCone21 = objTorusArrow2.transform.FindChild("Cone1").gameObject;
        objCone22 = objTorusArrow2.transform.FindChild("Cone2").gameObject;
        objCenterCylinder2 = objTorusArrow2.transform.FindChild("CenterCylinder").gameObject;

        // 矢印=トーラスを消去する(2つ目)
        EraseTorus2();

        // トーラス矢印を作成する(3つ目)
        objTorusArrow3 = Instantiate(objTorusArrow, pos, qua) as GameObject;
        objTorusArrow3.transform.SetParent(RubikCube.transform, false);
        objTorus3 = objTorusArrow3.transform.FindChild("Torus").gameObject;
        objCone31 = objTorusArrow3.transform.FindChild("Cone1").gameObject;
        objCone32 = objTorusArrow3.transform.FindChild("Cone2").gameObject;
        objCenterCylinder3 = objTorusArrow3.transform.FindChild("CenterCylinder").gameObject;

        // 矢印=トーラスを消去する(3つ目)
        EraseTorus3();

        // Needs MaxArr and the colour tables to be ready; it runs after the arrows exist.
        CreateRubikCube();

        #endregion


        // Update does stepping, rotation and cube display only while not paused.
        isPause = false; // ポーズ解除 

        // Gives a full IntervalTime before the first step can run.
        formerTime = Time.time;

        // タップエフェクト
        HittingEffectCorrect = GameObject.Find("HittingEffectCorrect");

        // ルービックキューブ回転音
        SERotate = SoundButton.GetComponent<AudioSource>();

        if (StartUP.Language == InformationGetter.English)
        {
            // "\r\n" splits the label into two lines: strategy name, then step state. For
            // StrategyNo 3 it shows "Strategy A-3", then "Initial State".
            LevelText.text = "Strategy " + StrategyArr[StrategyNo - 1] + "\r\nInitial State";
        }
        else
        {
            LevelText.text = "攻略法 " + StrategyArr[StrategyNo - 1] + "\r\n初期状態";
        }

        // 最初は、再生、一戻るは非表示
        StrategyStepNo = 0;
        // With step 0 and maximum 1, a forward play runs step 1 and then hits the end-of-play
        // check in Update.
        maxStrategySteps = 1;

        // ルービックキューブセーブファイルが無い時は、プレイボタン押下を禁止する
        if (!Play.IsRubikCubeFileExist)
        {
            // Without a saved cube file, the button is hidden: its click, image and label are all
            // turned off.
            ToPlayButton.enabled = false;
            ToPlayButton.GetComponent<Image>().enabled = false;
            ToPlayButton.GetComponentInChildren<Text>().enabled = false;
        }
        else
        {
            ToPlayButton.enabled = true;
            ToPlayButton.GetComponent<Image>().enabled = true;
            ToPlayButton.GetComponentInChildren<Text>().enabled = true;
        }
    }



    // 矢印=J（横軸）を表示する
    private void DisplayArrow()
    {
        // The rod and top cone form the arrow shaft and head; the bottom parts are switched apart
        // in DisplayArrowBottom.
        objRodCylinder.GetComponent<Renderer>().enabled = true;
        objTopCone.GetComponent<Renderer>().enabled = true;
    }
    // 矢印=Jを消します（横軸）
    private void EraseArrow()
    {
        objRodCylinder.GetComponent<Renderer>().enabled = false;
        objTopCone.GetComponent<Renderer>().enabled = false;
    }

    // 矢印=Jを表示する(AR用)
    private void DisplayArrowBottom()
    {
        // Only the bottom cylinder and sphere change here; the bottom cone stays as set in Start.
        objBottomCylinder.GetComponent<Renderer>().enabled = true;
        objBottomSphere.GetComponent<Renderer>().enabled = true;
    }
    // 矢印=jを消します(AR用)
    private void EraseArrowBottom()
    {
        objBottomCylinder.GetComponent<Renderer>().enabled = false;
        objBottomSphere.GetComponent<Renderer>().enabled = false;
    }

    // 矢印=Jを表示する(2つ目)
    private void DisplayArrow2()
    {
        // Same as DisplayArrow, for the second clone.
        objRodCylinder2.GetComponent<Renderer>().enabled = true;
        objTopCone2.GetComponent<Renderer>().enabled = true;
    }

    // 矢印=Jを消去する(2つ目)
    private void EraseArrow2()
    {
        objRodCylinder2.GetComponent<Renderer>().enabled = false;
        objTopCone2.GetComponent<Renderer>().enabled = false;
    }

    // 矢印=Jを表示する(AR用2つ目)
    private void DisplayArrowBottom2()
    {
        // Same as DisplayArrowBottom, for the second clone.
        objBottomCylinder2.GetComponent<Renderer>().enabled = true;
        objBottomSphere2.GetComponent<Renderer>().enabled = true;
    }

    // 矢印=Jを消去する(AR用2つ目)
    private void EraseArrowBottom2()
    {
        objBottomCylinder2.GetComponent<Renderer>().enabled = false;
        objBottomSphere2.GetComponent<Renderer>().enabled = false;
    }

    // 矢印=Jを表示する(3つめ)
    private void DisplayArrow3()
    {
        // Same as DisplayArrow, for the third clone.
        objRodCylinder3.GetComponent<Renderer>().enabled = true;
        objTopCone3.GetComponent<Renderer>().enabled = true;
    }

    // 矢印=Jを消去する(3つめ)
    private void EraseArrow3()
    {
        objRodCylinder3.GetComponent<Renderer>().enabled = false;
        objTopCone3.GetComponent<Renderer>().enabled = false;
    }

    // 矢印=Jを表示する(AR用3つめ)
    private void DisplayArrowBottom3()
    {
        // Same as DisplayArrowBottom, for the third clone.
        objBottomCylinder3.GetComponent<Renderer>().enabled = true;
        objBottomSphere3.GetComponent<Renderer>().enabled = true;
    }

    // 矢印=Jを消去する(AR用3つめ)
    private void EraseArrowBottom3()
    {
        objBottomCylinder3.GetComponent<Renderer>().enabled = false;
        objBottomSphere3.GetComponent<Renderer>().enabled = false;
    }

    // 矢印=トーラスの表示
    private void DisplayTorus()
    {
        // Switches all four parts of the ring arrow together, so it is never shown in part.
        objTorus.GetComponent<Renderer>().enabled = true;
        objCone1.GetComponent<Renderer>().enabled = true;
        objCone2.GetComponent<Renderer>().enabled = true;
        objCenterCylinder.GetComponent<Renderer>().enabled = true; // 2015/3/6 
    }
    // 矢印=トーラスを消す
    private void EraseTorus()
    {
        objTorus.GetComponent<Renderer>().enabled = false;
        objCone1.GetComponent<Renderer>().enabled = false;
        objCone2.GetComponent<Renderer>().enabled = false;
        objCenterCylinder.GetComponent<Renderer>().enabled = false; // 2015/3/6 
    }

    // 矢印=トーラスを表示する(2つ目)
    private void DisplayTorus2()
    {
        // Same as DisplayTorus, for the second clone.
        objTorus2.GetComponent<Renderer>().enabled = true;
        objCone21.GetComponent<Renderer>().enabled = true;
        objCone22.GetComponent<Renderer>().enabled = true;
        objCenterCylinder2.GetComponent<Renderer>().enabled = true; // 2015/3/6
    }

    // 矢印=トーラスを消去する(2つ目)
    private void EraseTorus2()
    {
        objTorus2.GetComponent<Renderer>().enabled = false;
        objCone21.GetComponent<Renderer>().enabled = false;
        objCone22.GetComponent<Renderer>().enabled = false;
        objCenterCylinder2.GetComponent<Renderer>().enabled = false; // 2015/3/6
    }

    // 矢印=トーラスを表示する(3つ目)
    private void DisplayTorus3()
    {
        // Same as DisplayTorus, for the third clone.
        objTorus3.GetComponent<Renderer>().enabled = true;
        objCone31.GetComponent<Renderer>().enabled = true;
        objCone32.GetComponent<Renderer>().enabled = true;
        objCenterCylinder3.GetComponent<Renderer>().enabled = true; // 2015/3/6
    }

    // 矢印=トーラスを消去する(3つ目)
    private void EraseTorus3()
    {
        objTorus3.GetComponent<Renderer>().enabled = false;
        objCone31.GetComponent<Renderer>().enabled = false;
        objCone32.GetComponent<Renderer>().enabled = false;
        objCenterCylinder3.GetComponent<Renderer>().enabled = false; // 2015/3/6
    }

    // Update is called once per frame
    void Update()
    {
        // Any exception in the frame is caught and dropped; the rest of that frame is skipped, and
        // the next frame runs again.
        try
        {
            // Android仕様色々Exit
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android, holding Home, Escape or Menu quits at once, before touch or stepping
                // runs.
                if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))// play ESC 赤ボタン
                {
                    Application.Quit();
                    return;
                }
            }

            // 攻略法画面
            TouchManagement();

            // 回転中はAutoで連続回転しない マニュアルで連続回転しない
            if (!isPause)
            {
                // 毎フレーム回転する キューブの回転はここだけにした
                if (intRoteteDirection > 0)
                {
                    // Runs every frame, not just at intervals, so a layer turn is smooth while
                    // timed steps wait for it to finish.
                    RotateCuveSlowly();
                }

                // 毎フレーム呼び出す必要はない
                // Autoプレイ時 intRoteteDirection == 0
                // 前回実行した時から指定時間経った時
                if (Time.time - formerTime > IntervalTime)
                {
                    // 連続か、1回か
                    if (IsAutoPlay && isRubikShow)
                    {
                        // Needs both auto-play mode and isRubikShow.
                        ShowRubikCube();
                    }

                    if (isRubikRotate)
                    {
                        // Starts from the end of forward play when isRubikRotateForever is set.
                        RotateRubikCube();
                    }

                    // intRoteteDirection == 0:回転中は処理をしない
                    if ((isPlay || isPlayBack) && intRoteteDirection == 0)
                    {
                        // minかmaxか
                        if ((isPlay && StrategyStepNo < maxStrategySteps && StrategyStepNo >= 0) || (isPlayBack && StrategyStepNo <= maxStrategySteps && StrategyStepNo >= 0))
                        {
                            // 順番プレイか逆順プレイか 最初を実行する時
                            if (isPlay)
                            {
                                // Forward increments first, so step N runs with StrategyStepNo N.
                                // Back runs the current step, then decrements: from step 3,
                                // ExecuteTechnique(no, 3, true) undoes step 3, then StrategyStepNo
                                // becomes 2.
                                StrategyStepNo++;
                            }

                            // isPlayBack tells the strategy method to undo the step rather than
                            // apply it.
                            ExecuteTechnique(StrategyNo, StrategyStepNo, isPlayBack);

                            // 2012/01/23 1ステップずつ 順番プレイ&逆順プレイ(1ステップ)後の処理
                            if (isStep)
                            {
                                // 順プレイか逆順プレイか
                                if (isPlayBack)
                                {
                                    // A single back step decrements here. Continuous back play
                                    // decrements further down, so the two paths never decrement
                                    // twice.
                                    StrategyStepNo--;
                                    StepForwardButton.enabled = true;
                                    StepForwardButton.GetComponent<Image>().enabled = true;
                                }
                                else if (isPlay)
                                {
                                    StepBackButton.enabled = true;
                                    StepBackButton.GetComponent<Image>().enabled = true;
                                }
                                // Clearing both flags ends the single step, and the next interval
                                // runs nothing until a button sets a flag again.
                                isPlay = isPlayBack = false; // 2021/03/24 一時停止押したら1step加算エラーあり
                                // Resets both step button tints to white.
                                StepForwardButton.image.color = StepBackButton.image.color = new Color(1, 1, 1);

                                // ステップ数がMaxの時
                                if (StrategyStepNo == maxStrategySteps)
                                {
                                    // At the last step, forward controls are hidden and PlayBack
                                    // takes Play's place.
                                    StepForwardButton.enabled = false;
                                    StepForwardButton.GetComponent<Image>().enabled = false;
                                    PlayButton.enabled = false;
                                    PlayButton.GetComponent<Image>().enabled = false;
                                    PlayButton.transform.SetSiblingIndex(0);
                                    PlayBackButton.enabled = true;
                                    PlayBackButton.GetComponent<Image>().enabled = true;
                                    PlayBackButton.transform.SetSiblingIndex(50);

                                    // 攻略法ボタンを可能に戻す
                                    StrategyButtonEnable();
                                }
                                // 現在のステップがDefaultの時
                                else if (StrategyStepNo == 0)
                                {
                                    // At step 0, back controls are hidden and Play takes
                                    // PlayBack's place.
                                    StepBackButton.enabled = false;
                                    StepBackButton.GetComponent<Image>().enabled = false;
                                    PlayBackButton.enabled = false;
                                    PlayBackButton.GetComponent<Image>().enabled = false;
                                    PlayBackButton.transform.SetSiblingIndex(0);
                                    PlayButton.enabled = true;
                                    PlayButton.GetComponent<Image>().enabled = true;
                                    PlayButton.transform.SetSiblingIndex(50);

                                    // 攻略法ボタンを可能に戻す
                                    StrategyButtonEnable();
                                }
                            }
                            // 1ステップずつでない時 順プレイ&逆プレイが最初に戻った
                            else if (isPlay && StrategyStepNo == maxStrategySteps)
                            {
                                // Continuous forward play stops at the last step, and the back
                                // controls appear.
                                isPlay = false;
                                PlayButton.image.color = new Color(1, 1, 1);
                                PlayButton.enabled = false;
                                PlayButton.GetComponent<Image>().enabled = false;
                                PlayButton.transform.SetSiblingIndex(0);
                                PlayBackButton.enabled = true;
                                PlayBackButton.GetComponent<Image>().enabled = true;
                                PlayBackButton.transform.SetSiblingIndex(50);
                                StepBackButton.enabled = true;
                                StepBackButton.GetComponent<Image>().enabled = true;

                                // 攻略法ボタンを可能に戻す
                                StrategyButtonEnable();

                                // 攻略法Fの時、連続回転Forever
                                if (isRubikRotateForever)
                                {
                                    // When the forever flag is set, ending forward play starts
                                    // whole-cube rotation on the following intervals.
                                    isRubikRotate = true;
                                }
                            }
                            else if (isPlayBack)
                            {
                                // 逆順の場合は StrategyStepNo==0まで
                                if (StrategyStepNo > 0) StrategyStepNo--;
                                // 順番プレイと逆順プレイ
                                if (StrategyStepNo == 0)
                                {
                                    // Continuous back play reached step 0: PlayBack is hidden, and
                                    // Play and step-forward come back.
                                    PlayBackButton.image.color = new Color(1, 1, 1);
                                    PlayBackButton.enabled = false;
                                    PlayBackButton.GetComponent<Image>().enabled = false;
                                    PlayBackButton.transform.SetSiblingIndex(0);
                                    StepForwardButton.enabled = true;
                                    StepForwardButton.GetComponent<Image>().enabled = true;
                                    PlayButton.enabled = true;
                                    PlayButton.GetComponent<Image>().enabled = true;
                                    PlayButton.transform.SetSiblingIndex(50);

                                    // 攻略法：戻るボタンか次へボタンを押していたら、攻略法1に戻る
                                    if (isBackStrategy || isNextStrategy)
                                    {
                                        // 音が鳴るまで待つ
                                        if (!isChangeStrategy)
                                        {
                                            // First pass at step 0 with a switch pending.
                                            // isPlayBack stays true, so the next interval passes
                                            // the range check again, calls ExecuteTechnique with
                                            // step 0, and comes back here to switch.
                                            isChangeStrategy = true;
                                        }
                                        else
                                        {
                                            // Cleared only on this second pass; if cleared on the
                                            // first, the interval that does the switch would never
                                            // enter this block.
                                            isPlayBack = false; // 手前でやったらダメ(StrategyNoが2以上しかデクリメントしない)
                                            if (isBackStrategy)
                                            {
                                                // StrategyNo must stay in 1..StrategyArr.Length
                                                // after this change, since the label code below
                                                // indexes StrategyArr[StrategyNo - 1].
                                                StrategyNo--;
                                                isBackStrategy = false;
                                            }
                                            else
                                            {
                                                StrategyNo++;
                                                isNextStrategy = false;
                                            }

                                            // Runs after StrategyNo changes, so it sets up the new
                                            // strategy.
                                            ChangeStrategy();
                                        }
                                    }
                                    // 戻るボタンか次へボタンを押していない
                                    else
                                    {
                                        // Nothing pending: play-back just stops at the initial
                                        // state.
                                        isPlayBack = false;

                                        // プレイBack押下時、最後まで再生後に戻るボタンか次へボタンをアクティブにする
                                        StrategyButtonEnable();
                                    }
                                }
                            }

                            // 攻略法テキストを表示 ステップNo==0無しだとエラーでる
                            if (StrategyStepNo == 0)
                            {
                                // Runs after any switch above, so the label shows the new
                                // strategy's name. Step 0 reads "Initial State"; other steps read
                                // "Step N".
                                if (StartUP.Language == InformationGetter.English)
                                {
                                    LevelText.text = "Strategy " + StrategyArr[StrategyNo - 1] + "\r\nInitial State";
                                }
                                else
                                {
                                    LevelText.text = "攻略法 " + StrategyArr[StrategyNo - 1] + "\r\n初期状態";
                                }
                            }
                            else
                            {
                                if (StartUP.Language == InformationGetter.English)
                                {
                                    LevelText.text = "Strategy " + StrategyArr[StrategyNo - 1] + "\r\nStep " + StrategyStepNo;

                                }
                                else
                                {
                                    LevelText.text = "攻略法 " + StrategyArr[StrategyNo - 1] + "\r\nステップ " + StrategyStepNo;

                                }
                            }

                            // 10/14追加 前回実行した時から指定時間経った時、次の回に備える
                            formerTime = Time.time;
                        }
                    }
                }

            }
        }
        catch
        {
        }

    }
}
