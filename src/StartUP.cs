/*
 * Runs the title scene: on the first Start of the process it restores game kind, language,
 * strategy number and launch count from a comma-separated condition file in persistent data, then
 * finds buttons, toggles and texts by GameObject name, reapplies the saved mute and language
 * state, and shows two banner ads. Static fields carry settings such as Language, UserName and
 * IsMute to other scenes and across reloads of this one. The play, explanation, ranking and end
 * buttons and the Android back, home and menu keys all write the condition file before leaving.
 * Switching language both swaps which language button is visible and rewrites every label.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class StartUP : MonoBehaviour {

    public const int ReviewStartNumber = 10;

    public const float TimeOverTime = 25200f;

    /// <summary>
    /// 内部データのゲーム区分番号
    /// </summary>
    public const string GK_2 = "2x2x2";
    public const string GK_3 = "3x3x3";
    public const string GK_4 = "4x4x4";

    /// <summary>
    /// Set by GameKindToggle_changed to the label text of the chosen toggle; for continuous play it
    /// takes the label of the toggle matching Play.GameKindFile, and stays unchanged if that value
    /// matches none of the three kinds.
    /// </summary>
    public static string GameKindName;
    public static string GameTitle = "CubePuzzle3D";

    /// <summary>
    /// Persisted as the third field of the condition file; any value other than
    /// InformationGetter.English is shown in Japanese.
    /// </summary>
    public static int Language = InformationGetter.Japanese; // 日本語
    public static bool IsNameRegistered;          // 名前を登録してればtrue
    public static string UserName = string.Empty; // ユーザ名
    /// <summary>
    /// Persisted as the sixth field of the condition file and incremented by each Play tap while it
    /// lies strictly between -1000 and 100000.
    /// </summary>
    public static int StartNumber = 0;            // スタートナンバー

    public static string NameFile;                // 名前ファイルのフルパス
    public static string ConditionFile;           // 条件ファイルのフルパス

    /// <summary>
    /// Static so each banner is created once per process and only shown again when this scene
    /// reloads; Strategy also reaches these to show the top banner and hide the bottom one.
    /// </summary>
    public static BannerView bannerViewTop = null;
    public static BannerView bannerViewBottom = null;

    /// <summary>
    /// Static so the static language methods can reach them; Start reassigns them because a scene
    /// reload creates new objects.
    /// </summary>
    private static Button EnglishButton;
    private static Button JapaneseButton;
    private static Button PlayButton;
    private static Button BackButton;
    private Button SoundButton; // ●　※タップでMute状態へ遷移
    private Button MuteButton; // ★　※タップでSound状態へ遷移

    private static Text TitleText;
    private static Text CommentText;
    private static Text ExplanationText;

    private GameObject canvas;

    private static Toggle Toggle2;
    private static Toggle Toggle3;
    private static Toggle Toggle4;
    private static Toggle Toggle5;

    /// <summary>
    /// Static, so it survives scene reloads and limits the condition file read and the share icon
    /// copy to the first Start in the process.
    /// </summary>
    private static bool isStartUP = true;

    public static bool IsGameOver = false;

    private static Text ExplanationButtonText;
    private static Text RankingButtonText;

    // シェア文字列
    public static string textShare;     // シェアテキストのタイトル
    public static string URLShare;      // シェアテキストのURL
    public static string imagePathShare; // シェアアイコンのパス

    public static bool IsMute = false;   // ●　消音状態であればtrue

    public static string URL = "http://game.example/Contents/Logic/CubePuzzle3D/Upload/";

    // Use this for initialization
    void Start () {

        // Later steps depend on earlier ones, and any exception, such as GameObject.Find returning
        // null, ends the remaining setup without a message.
        try {

            Screen.orientation = ScreenOrientation.Portrait; // 縦固定

            // 各ファイルをセット
            NameFile = Application.persistentDataPath + "/Name.txt";
            // Both files sit in persistentDataPath, which survives between launches.
            ConditionFile = Application.persistentDataPath + "/Condition.txt";

            // 条件ファイルから言語と起動回数を読み込む
            if (isStartUP) {
                // Runs before SetToggle so the toggles reflect the restored Play.GameKind and
                // Play.IsRubikCubeFileExist.
                ReadConditionFile();
                isStartUP = false;

                // シェアアイコン・コピー
                try {
                    // The icon resource is written out as a PNG so the share call can receive a
                    // file path; a failure before the write leaves imagePathShare unset and the
                    // error is ignored.
                    Texture2D tex = Resources.Load<Texture2D>("IconShare");
                    byte[] bytes = tex.EncodeToPNG();
                    imagePathShare = UnityEngine.Application.persistentDataPath + "/IconShare.png";
                    System.IO.File.WriteAllBytes(imagePathShare, bytes);
                }
                catch { }
            }

            // 各ボタンとオブジェクトをアタッチ
            EnglishButton = GameObject.Find("EnglishButton").GetComponent<Button>();
            JapaneseButton = GameObject.Find("JapaneseButton").GetComponent<Button>();

            // ●／★ボタンのアタッチ
            SoundButton = GameObject.Find("SoundButton").GetComponent<Button>();
            MuteButton = GameObject.Find("MuteButton").GetComponent<Button>();
            // タッチ対象のボタンを選択
            if (IsMute) {
                SoundButton_Clicked();
            } else {
                MuteButton_Clicked();
            }

            // Seeding from Environment.TickCount, the milliseconds since system start, makes the
            // random sequence differ between runs.
            UnityEngine.Random.seed = Environment.TickCount;

            PlayButton = GameObject.Find("PlayButton").GetComponent<Button>();
            BackButton = GameObject.Find("BackButton").GetComponent<Button>();

            // Canvasのオブジェクトをアタッチ
            canvas = GameObject.Find("Canvas");

            // トグルボタン
            SetToggle();

            // These texts must be found before the language setup below, which rewrites all of
            // them.
            TitleText = GameObject.Find("TitleText").GetComponent<Text>();
            CommentText = GameObject.Find("CommentText").GetComponent<Text>();
            ExplanationText = GameObject.Find("ExplanationText").GetComponent<Text>();

            // Each button's label is the Text in its child objects, reached with
            // GetComponentInChildren.
            ExplanationButtonText = GameObject.Find("ExplanationButton").GetComponent<Button>().GetComponentInChildren<Text>();
            RankingButtonText = GameObject.Find("RankingButton").GetComponent<Button>().GetComponentInChildren<Text>();

            // The name is read before the language setup so the greeting can include it.
            ReadNameFile(); // ユーザー名を読み込む

            // 言語ボタンの初期選択
            if (Language == InformationGetter.English) {
                // Disabling a language's button also applies that language, so this branch hides
                // the English button, shows the Japanese one and relabels everything in English.
                EnableJapaneseButton();
                DisableEnglishButton();
            }
            else {  // InformationGetter.Japanese選択時およびその他
                EnableEnglishButton();
                DisableJapaneseButton();
            }

            // バナー
            if (bannerViewTop == null) {
                RequestTopBanner();
            }
            if (bannerViewBottom == null) {
                RequestBottomBanner();
            }
            // On later Starts the banners already exist and only need Show again, because Strategy
            // hides the bottom one.
            if (bannerViewTop != null) {
                bannerViewTop.Show();
            }
            if (bannerViewBottom != null) {
                bannerViewBottom.Show();
            }

        } catch { }
    }

    // Update is called once per frame
    void Update() {

        // BackKeyを有効化
        if (Application.platform == RuntimePlatform.Android) {

            // GetKey stays true while the key is held, so the condition file is saved before the
            // quit on the first frame the key is down.
            if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu)) {
                WriteConditionFile();
                Application.Quit();
                return;
            }
        }
    }

    /// <summary>
    /// When a saved cube file exists, the continuous toggle is made interactable, its label is
    /// drawn black and it alone is switched on; otherwise it is grayed and locked, and the
    /// selection follows Play.GameKind, with an unknown kind leaving every toggle as the scene set
    /// it.
    /// </summary>
    private void SetToggle() {

        Image obj = canvas.transform.FindChild("GameKindImage").gameObject.GetComponent<Image>();

        Toggle2 = obj.transform.FindChild("Toggle2").gameObject.GetComponent<Toggle>();
        Toggle3 = obj.transform.FindChild("Toggle3").gameObject.GetComponent<Toggle>();
        Toggle4 = obj.transform.FindChild("Toggle4").gameObject.GetComponent<Toggle>();
        Toggle5 = obj.transform.FindChild("Toggle5").gameObject.GetComponent<Toggle>();

        if (Play.IsRubikCubeFileExist) {
            Toggle5.interactable = true;
            Toggle5.GetComponentInChildren<Text>().color = new Color(0.0f, 0.0f, 0.0f);
            Toggle2.isOn = false;
            Toggle3.isOn = false;
            Toggle4.isOn = false;
            Toggle5.isOn = true;
        }
        else {
            Toggle5.interactable = false;
            Toggle5.GetComponentInChildren<Text>().color = new Color(0.5f, 0.5f, 0.5f);
            switch (Play.GameKind) {
                case GK_2:
                    Toggle2.isOn = true;
                    Toggle3.isOn = false;
                    Toggle4.isOn = false;
                    Toggle5.isOn = false;
                    break;
                case GK_3:
                    Toggle2.isOn = false;
                    Toggle3.isOn = true;
                    Toggle4.isOn = false;
                    Toggle5.isOn = false;
                    break;
                case GK_4:
                    Toggle2.isOn = false;
                    Toggle3.isOn = false;
                    Toggle4.isOn = true;
                    Toggle5.isOn = false;
                    break;
            }
        }
    }

    /// <summary>
    /// トグルの選択が変わった時の処理
    /// </summary>
    public void GameKindToggle_changed() {

        // The first toggle that is on wins, checked in order 2, 3, 4, 5. A fixed size sets
        // Play.GameKind and clears DoReadRubikCubeFile; continuous play leaves Play.GameKind alone
        // and sets DoReadRubikCubeFile. For example, with Toggle5 on and GameKindFile "3x3x3",
        // GameKindName becomes Toggle3's label, which both language methods set to GK_3. With no
        // toggle on, nothing changes.
        if (Toggle2.isOn) {
            Play.GameKind = GK_2;
            GameKindName = Toggle2.GetComponentInChildren<Text>().text;
            Play.DoReadRubikCubeFile = false;
        }
        else if (Toggle3.isOn) {
            Play.GameKind = GK_3;
            GameKindName = Toggle3.GetComponentInChildren<Text>().text;
            Play.DoReadRubikCubeFile = false;
        }
        else if (Toggle4.isOn) {
            Play.GameKind = GK_4;
            GameKindName = Toggle4.GetComponentInChildren<Text>().text;
            Play.DoReadRubikCubeFile = false;
        }
        else if (Toggle5.isOn) {
            switch (Play.GameKindFile) {
                case GK_2:
                    GameKindName = Toggle2.GetComponentInChildren<Text>().text;
                    break;
                case GK_3:
                    GameKindName = Toggle3.GetComponentInChildren<Text>().text;
                    break;
                case GK_4:
                    GameKindName = Toggle4.GetComponentInChildren<Text>().text;
                    break;
            }
            Play.DoReadRubikCubeFile = true;
        }
    }

    /// <summary>
    /// プレイボタンのクリック処理
    /// </summary>
    public void PlayButton_Clicked() {
        // The bounds stop the counter at 100000: 99999 becomes 100000 and then stays; a stored
        // value of -1000 or lower is never incremented.
        if (StartNumber > -1000 && StartNumber < 100000) {
            StartNumber++;
        }
        // The selection is applied before the write so the file records the kind about to be
        // played.
        GameKindToggle_changed();
        WriteConditionFile();
        SceneManager.LoadScene("Play");
    }

    /// <summary>
    /// 退出ボタンのクリック処理
    /// </summary>
    public void BackButton_Clicked() {
        WriteConditionFile();
        Application.Quit();
    }

    /// <summary>
    /// 英語ボタンの無効化
    /// </summary>
    public static void DisableEnglishButton() {
        // The Button component, its Image and its label are all turned off so the button is
        // neither shown nor tappable; the call is always paired with EnableJapaneseButton so
        // exactly one language button is visible.
        EnglishButton.enabled = false;
        EnglishButton.GetComponent<Image>().enabled = false;
        EnglishButton.GetComponentInChildren<Text>().enabled = false;
        ChangeToEnglish();
    }

    /// <summary>
    /// 英語ボタンの有効化
    /// </summary>
    public static void EnableEnglishButton() {
        // Only makes the button visible and tappable again; the labels keep their current
        // language.
        EnglishButton.enabled = true;
        EnglishButton.GetComponent<Image>().enabled = true;
        EnglishButton.GetComponentInChildren<Text>().enabled = true;
    }

    /// <summary>
    /// 日本語ボタンの無効化
    /// </summary>
    public static void DisableJapaneseButton() {
        JapaneseButton.enabled = false;
        JapaneseButton.GetComponent<Image>().enabled = false;
        JapaneseButton.GetComponentInChildren<Text>().enabled = false;
        ChangeToJapanese();
    }

    /// <summary>
    /// 日本語ボタンの有効化
    /// </summary>
    public static void EnableJapaneseButton() {
        JapaneseButton.enabled = true;
        JapaneseButton.GetComponent<Image>().enabled = true;
        JapaneseButton.GetComponentInChildren<Text>().enabled = true;
    }

    /// <summary>
    /// 各コントロールの表示を英語に切り替える
    /// </summary>
    private static void ChangeToEnglish() {

        TitleText.text = GameTitle; 

        DateTime time = DateTime.Now;
        string commentText = string.Empty;
        // Greeting by hour: 0 to 4 and 17 to 23 give evening, 5 to 10 morning, 11 to 16 a plain
        // hello; for example 10:59 has Hour 10 and gives morning, while 16:30 gives Hello.
        if (time.Hour <= 4 || time.Hour >= 17) {
            commentText = "Good evening";
        }
        else if (time.Hour <= 10) {
            commentText = "Good morning";
        }
        else {
            commentText = "Hello";
        }
        if (IsNameRegistered) {
            // With a registered name the greeting ends with a line break, and without one it ends
            // at the exclamation mark.
            commentText += ", " + UserName + "!\r\n";
        }
        else {
            commentText += "!";
        }
        CommentText.text = commentText;

        ExplanationText.text = "Select CubePuzzle type and tap \"Play\".";
        Toggle2.GetComponentInChildren<Text>().text = GK_2;
        Toggle3.GetComponentInChildren<Text>().text = GK_3;
        Toggle4.GetComponentInChildren<Text>().text = GK_4;
        if (Play.IsRubikCubeFileExist) {
            // When a saved cube file exists the continuous toggle shows its size, for example
            // "3x3x3（Continuous）".
            Toggle5.GetComponentInChildren<Text>().text = Play.GameKindFile + "（Continuous）";
        }
        else {
            Toggle5.GetComponentInChildren<Text>().text = "Continuous play";
        }

        ExplanationButtonText.text = "How To\r\nUse";
        RankingButtonText.text = "See\r\nRanking";
        PlayButton.GetComponentInChildren<Text>().text = "Play";
        BackButton.GetComponentInChildren<Text>().text = "End";
    }

    /// <summary>
    /// 各コントロールの表示を日本語に切り替える
    /// </summary>
    private static void ChangeToJapanese() {

        TitleText.text = GameTitle;

        DateTime time = DateTime.Now;
        string commentText = string.Empty;
        // Uses the same hour boundaries as ChangeToEnglish.
        if (time.Hour <= 4 || time.Hour >= 17) {
            commentText = "こんばんは";
        }
        else if (time.Hour <= 10) {
            commentText = "おはようございます";
        }
        else {
            commentText = "こんにちは";
        }
        if (IsNameRegistered) {
            commentText += "、" + UserName + "さん。\r\n";
        }
        else {
            commentText += "。";
        }
        CommentText.text = commentText;

        ExplanationText.text = "CubePuzzleを選択し\"プレイ\"をタップ！";
        Toggle2.GetComponentInChildren<Text>().text = GK_2;
        Toggle3.GetComponentInChildren<Text>().text = GK_3;
        Toggle4.GetComponentInChildren<Text>().text = GK_4;
        if (Play.IsRubikCubeFileExist) {
            Toggle5.GetComponentInChildren<Text>().text = Play.GameKindFile + "（継続）";
        }
        else {
            Toggle5.GetComponentInChildren<Text>().text = "継続プレイ";
        }

        ExplanationButtonText.text = "使い方";
        RankingButtonText.text = "ランキング\r\nを見る";
        PlayButton.GetComponentInChildren<Text>().text = "プレイ";
        BackButton.GetComponentInChildren<Text>().text = "終了";
    }

    /// <summary>
    /// 説明ボタンのクリック処理
    /// </summary>
    public void ExplanationButton_Clicked() {
        // The file is written before the selection is applied, so it holds Play.GameKind as it was
        // before this tap.
        WriteConditionFile();
        GameKindToggle_changed();
        SceneManager.LoadScene("Explanation");
    }

    /// <summary>
    /// ランキングボタンのクリック処理
    /// </summary>
    public void RankingButton_Clicked() {
        WriteConditionFile();
        GameKindToggle_changed();
        Ranking.FormerScene = "StartUP";
        SceneManager.LoadScene("Ranking");
    }

    /// <summary>
    /// 英語ボタンのクリック処理
    /// </summary>
    public void EnglishButton_Clicked() {
        // Language is set first; the button pair then relabels the scene. The new value reaches
        // the condition file only at the next write.
        Language = InformationGetter.English;
        EnableJapaneseButton();
        DisableEnglishButton();
    }

    /// <summary>
    /// 日本語ボタンのクリック処理
    /// </summary>
    public void JapaneseButton_Clicked() {
        Language = InformationGetter.Japanese;
        EnableEnglishButton();
        DisableJapaneseButton();
    }

    /// <summary>
    /// ●ボタンのクリック処理
    /// </summary>
    public void SoundButton_Clicked() {
        // Tapping ● mutes, hides ● and shows ★, so only the button for the opposite change can be
        // tapped; Start also calls this to restore a saved mute.
        IsMute = true;
        SoundButton.enabled = false;
        SoundButton.GetComponent<Image>().enabled = false;
        MuteButton.enabled = true;
        MuteButton.GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// ★ボタンのクリック処理
    /// </summary>
    public void MuteButton_Clicked() {
        IsMute = false;
        SoundButton.enabled = true;
        SoundButton.GetComponent<Image>().enabled = true;
        MuteButton.enabled = false;
        MuteButton.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// ユーザ名ファイルを読み込む
    /// </summary>
    private void ReadNameFile() {

        // The trimmed name is accepted only if its length lies within Result.nameLengthMin and
        // Result.nameLengthMax inclusive; otherwise both static fields keep their earlier values.
        // A read failure, such as a missing file, clears UserName but leaves IsNameRegistered
        // unchanged.
        string name = string.Empty;
        try {
            using (StreamReader sr = new StreamReader(NameFile, Encoding.UTF8)) {
                name = sr.ReadToEnd().Trim();
            }
            if (name.Length >= Result.nameLengthMin && name.Length <= Result.nameLengthMax) {
                UserName = name;
                IsNameRegistered = true;
            }
        } catch {
            UserName = string.Empty;
        }
    }

    /// <summary>
    /// 条件ファイルの更新
    /// </summary>
    private void WriteConditionFile() {

        // Overwrites the file with one line of six comma-separated fields in the order
        // ReadConditionFile expects: game kind, file game kind, language number, file-exists flag,
        // strategy number and start number. Write errors are ignored.
        try {
            using (StreamWriter sw = new StreamWriter(ConditionFile, false, Encoding.UTF8)) {

                // 書き込み
                sw.WriteLine(Play.GameKind + "," + Play.GameKindFile + "," + Language.ToString() + "," + Play.IsRubikCubeFileExist.ToString() + "," + Technique.StrategyNo.ToString() + "," + StartNumber.ToString());
            }
        }
        catch { }
    }

    /// <summary>
    /// 条件ファイルを読み込む
    /// </summary>
    private void ReadConditionFile() {
        string buff = string.Empty;
        try {
            using (StreamReader sr = new StreamReader(ConditionFile, Encoding.UTF8)) {
                buff = sr.ReadToEnd().Trim();

                // 読み込み
                string[] line = buff.Split(',');
                // Fewer than six fields, as from an empty file, leave every value at its default.
                // A parse error partway through keeps the fields already assigned: if the third
                // field is not an integer, both game kinds are set but Language, the flag and both
                // numbers keep their defaults.
                if (line.Length > 5) {
                    Play.GameKind = line[0];
                    Play.GameKindFile = line[1];
                    Language = int.Parse(line[2]);
                    // bool.Parse accepts the "True" and "False" text that bool.ToString writes.
                    Play.IsRubikCubeFileExist = bool.Parse(line[3]);
                    Technique.StrategyNo = int.Parse(line[4]);
                    StartNumber = int.Parse(line[5]);
                }
            }
        }
        catch { }
    }

    #region バナー広告

    private void RequestTopBanner() {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        // The view is kept in a static field so Start does not create a second banner.
        bannerViewTop = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
        bannerViewTop.LoadAd(request);
    }

    private void RequestBottomBanner() {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
        bannerViewBottom = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
        bannerViewBottom.LoadAd(request);
    }
    #endregion


    #region シェアボタン
    /// <summary>
    /// シェアボタンのクリック処理
    /// </summary>
    public void ShareButton_Clicked() {

        // On Android the text and store link follow Language; on iOS the text is always Japanese;
        // on any other platform textShare and URLShare keep their earlier values, which are null
        // until set.
        if (Application.platform == RuntimePlatform.Android) { // RuntimePlatform.Androidに設定してる場合
            if (Language == InformationGetter.English) {
                textShare = "I'm playing " + GameTitle + "!";
                URLShare = "https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=en";
            }
            else {
                textShare = GameTitle + "をプレイしています！";
                URLShare = "https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=ja";
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer) { // RuntimePlatform.iOSに設定してる場合
            textShare = GameTitle + "をプレイしています！";
            URLShare = "http://game.example/index.php/Cat1No/L140/";
        }

        // imagePathShare is the PNG written in the first Start, or null if that copy failed.
        SocialConnector.Share(textShare, URLShare, imagePathShare);
    }
    #endregion

}
