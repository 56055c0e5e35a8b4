/*
 * Runs a menu of solving steps A to G: each step button stores a fixed number in
 * Technique.StrategyNo and loads the Technique scene, and StartUP saves that number in its
 * condition file. Start shows StartUP's top banner, hides the bottom one, labels everything in
 * StartUP.Language, and brings forward one of two overlapping auto-play buttons to match
 * Technique.IsAutoPlay. Back loads the scene named in FormerScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Strategy : MonoBehaviour {

    /// <summary>
    /// Back loads whatever scene name this holds; it defaults to the title scene and nothing in
    /// this class changes it.
    /// </summary>
    public static string FormerScene = "StartUP";

    private Button BackButton;
    private Button AutoPlayONButton;
    private Button AutoPlayOFFButton;

    private Text TitleText;
    private Text ExpText;
    private Text NoteText;
    private Text TextA;
    private Text TextB;
    private Text TextC;
    private Text TextD;
    private Text TextE;
    private Text TextF;
    private Text TextG;

    // Use this for initialization
    void Start() {

        // The banners belong to StartUP and stay null if it never created them.
        if (StartUP.bannerViewTop != null) {
            StartUP.bannerViewTop.Show();
        }
        if (StartUP.bannerViewBottom != null) {
            StartUP.bannerViewBottom.Hide();
        }

        BackButton = GameObject.Find("BackButton").GetComponent<Button>();
        AutoPlayONButton = GameObject.Find("AutoPlayONButton").GetComponent<Button>();
        AutoPlayOFFButton = GameObject.Find("AutoPlayOFFButton").GetComponent<Button>();

        TitleText = GameObject.Find("TitleText").GetComponent<Text>();
        TitleText.text = StartUP.GameTitle;

        ExpText = GameObject.Find("ExpText").GetComponent<Text>();
        NoteText = GameObject.Find("NoteText").GetComponent<Text>();
        TextA = GameObject.Find("TextA").GetComponent<Text>();
        TextB = GameObject.Find("TextB").GetComponent<Text>();
        TextC = GameObject.Find("TextC").GetComponent<Text>();
        TextD = GameObject.Find("TextD").GetComponent<Text>();
        TextE = GameObject.Find("TextE").GetComponent<Text>();
        TextF = GameObject.Find("TextF").GetComponent<Text>();
        TextG = GameObject.Find("TextG").GetComponent<Text>();

        // 言語
        if (StartUP.Language == InformationGetter.English) {
            // Any Language value other than English is labeled in Japanese.
            ChangeToEnglish();
        }
        else {  // InformationGetter.Japanese選択時およびその他
            ChangeToJapanese();
        }

        // 自動再生
        if (Technique.IsAutoPlay) {
            // The handler brings forward the button that matches the current value: with auto-play
            // true the ON button is in front, and tapping it sets false and brings the OFF button
            // forward.
            AutoPlayOFFButton_Clicked();
        }
        else {
            AutoPlayONButton_Clicked();
        }
    }

    // Update is called once per frame
    void Update() {

        // BackKeyを有効化
        if (Application.platform == RuntimePlatform.Android) {

            if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu)) {
                Application.Quit();
                return;
            }
        }

    }

    /// <summary>
    /// Aボタンのクリック処理
    /// </summary>
    public void ButtonA_Clicked() {
        // Each step button only stores its number and loads the scene; the letters match TextA to
        // TextG.
        Technique.StrategyNo = 1;
        SceneManager.LoadScene("Technique");
    }

    /// <summary>
    /// Bボタンのクリック処理
    /// </summary>
    public void ButtonB_Clicked() {
        Technique.StrategyNo = 10;
        SceneManager.LoadScene("Technique");
    }

    /// <summary>
    /// Cボタンのクリック処理
    /// </summary>
    public void ButtonC_Clicked() {
        Technique.StrategyNo = 15;
        SceneManager.LoadScene("Technique");
    }

    /// <summary>
    /// Dボタンのクリック処理
    /// </summary>
    public void ButtonD_Clicked() {
        Technique.StrategyNo = 20;
        SceneManager.LoadScene("Technique");
    }

    /// <summary>
    /// Eボタンのクリック処理
    /// </summary>
    public void ButtonE_Clicked() {
        Technique.StrategyNo = 23;
        SceneManager.LoadScene("Technique");
    }

    /// <summary>
    /// Fボタンのクリック処理
    /// </summary>
    public void ButtonF_Clicked() {
        Technique.StrategyNo = 27;
        SceneManager.LoadScene("Technique");
    }

    /// <summary>
    /// Gボタンのクリック処理
    /// </summary>
    public void ButtonG_Clicked() {
        Technique.StrategyNo = 29;
        SceneManager.LoadScene("Technique");
    }


    /// <summary>
    /// Backボタンのクリック処理
    /// </summary>
    public void BackButton_Clicked() {
        SceneManager.LoadScene(FormerScene);
    }

    /// <summary>
    /// 自動再生ONボタンのクリック処理
    /// </summary>
    public void AutoPlayONButton_Clicked() {

        // 自動再生のオン・オフの変更
        Technique.IsAutoPlay = false;

        // 自動再生ボタンの有効化（そのままだと、自動再生OFFボタンの下に隠れてしまう）
        AutoPlayONButton.enabled = false;
        // Index 0 draws the button first, behind its sibling, and a large index moves the other
        // button last, so it draws on top and takes the taps.
        AutoPlayONButton.transform.SetSiblingIndex(0);
        AutoPlayOFFButton.enabled = true;
        AutoPlayOFFButton.transform.SetSiblingIndex(50);
    }

    /// <summary>
    /// 自動再生OFFボタンのクリック処理
    /// </summary>
    public void AutoPlayOFFButton_Clicked() {

        // 自動再生のオン・オフの変更
        Technique.IsAutoPlay = true;

        // 自動再生OFFボタンの有効化
        AutoPlayOFFButton.enabled = false;
        // Same ordering as the ON handler with the roles swapped, so the two handlers always leave
        // exactly one button enabled and in front.
        AutoPlayOFFButton.transform.SetSiblingIndex(0);
        AutoPlayONButton.enabled = true;
        AutoPlayONButton.transform.SetSiblingIndex(50);

    }
    #region テキスト切り替え

    /// <summary>
    /// 各コントロールの表示を英語に切り替える
    /// </summary>
    private void ChangeToEnglish() {

        // Only labels change here; which auto-play button is in front is set afterwards in Start.
        BackButton.GetComponentInChildren<Text>().text = "Back";
        AutoPlayONButton.GetComponentInChildren<Text>().text = "AutoPlay\r\nON";
        AutoPlayOFFButton.GetComponentInChildren<Text>().text = "AutoPlay\r\nOFF";

        ExpText.text = "Tap the strategy you want to see.";
        NoteText.text = "Play automatically in each strategy scene if AutoPlay is ON.";
        TextA.text = "A.Complete\r\n1 face.";
        TextB.text = "B.Complete\r\n1 layer.";
        TextC.text = "C.Complete\r\n2 layers.";
        TextD.text = "D.Make\r\na cross";
        TextE.text = "E.4 corner's\r\nposition.";
        TextF.text = "F.4 corner's\r\ndirection";
        TextG.text = "G.Complete\r\n6 faces!";

    }

    /// <summary>
    /// 各コントロールの表示を日本語に切り替える
    /// </summary>
    private void ChangeToJapanese() {

        // Sets the same controls as ChangeToEnglish, so a new control needs a label in both
        // methods.
        BackButton.GetComponentInChildren<Text>().text = "戻る";
        AutoPlayONButton.GetComponentInChildren<Text>().text = "自動再生\r\nON";
        AutoPlayOFFButton.GetComponentInChildren<Text>().text = "自動再生\r\nOFF";

        ExpText.text = "ご覧になりたい攻略法をタップして下さい。";
        NoteText.text = "自動生成ONにすると攻略法に遷移後に自動再生します。";
        TextA.text = "A.一面を揃える\r\n";
        TextB.text = "B.一段を揃える\r\n";
        TextC.text = "C.二段を揃える\r\n";
        TextD.text = "D.十字を作る\r\n";
        TextE.text = "E.四隅の位置\r\n";
        TextF.text = "F.四隅の向き\r\n";
        TextG.text = "G.六面攻略\r\n";
    }
    #endregion
}
