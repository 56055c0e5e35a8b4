/*
 * Shows the online ranking for the current game kind. Start fills the localized captions and asks
 * for the all-time list, and each list button sends the same request with a different command
 * code. GetRanking packs an 8-byte request, and POST sends it as a form together with the user
 * name. The WaitForRequest coroutine then removes the old rows, parses the reply and hands its
 * columns to DisplayRanking, which fills the template row and clones one row for each further
 * entry. WaitForRequest also sets fltRankingTableYMax, which Update and ScrollbarValue_Changed use
 * to keep the table position and the scrollbar in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every UI element is found by object name with GameObject.Find. If a named object is missing from
/// the scene, Find returns null and the GetComponent call chained onto it throws.
/// </summary>
public class Ranking : MonoBehaviour
{
    private Text TitleText;
    private Text OrderLabelText;
    private Text ScoreLabelText;
    private Text NameLabelText;
    private Text DateLabelText;
    /// <summary>
    /// RankingTable is the parent of the cloned rows, and its local y is the scroll offset, held
    /// between 0 and fltRankingTableYMax.
    /// </summary>
    private GameObject RankingTable;
    /// <summary>
    /// RankingLine is the first data row in the scene. It shows entry 0 itself and is the template
    /// cloned for every later entry.
    /// </summary>
    private GameObject RankingLine;
    /// <summary>
    /// OrderText through DateText point at the row currently being filled. WaitForRequest resets
    /// them to the template's children, and DisplayRanking moves them to each new clone.
    /// </summary>
    private Text OrderText;
    private Text ScoreText;
    private Text NameText;
    private Text DateText;
    private Text WholeText;
    private Text TodayText;
    private Text MonthText;
    private Text PrivateText;
    private Text ReturnText;
    private Text WebRankingText;
    private Button PrivateButton;
    private Text MessageText;
    private Scrollbar scrollbar;

    /// <summary>
    /// This is the largest allowed local y of RankingTable: 42 units for each entry beyond 14, or 0
    /// when the list fits. A value of 0 also turns off scrollbar syncing in Update.
    /// </summary>
    private float fltRankingTableYMax;

    //--------------------------------------------------------------------------
    public static string FormerScene = "Result";

    //-------------------------------------------------------------------------
    // ゲームオブジェクトが作成された時に一度だけ呼び出されます。
    //-------------------------------------------------------------------------
    private void Start()
    {
        // 画面の向きをポートレートに指定
        Screen.orientation = ScreenOrientation.Portrait;

        //Top Bannerを表示する
        if (StartUP.bannerViewTop != null)
        {
            StartUP.bannerViewTop.Show();
        }
        //Bottom Bannerを表示する
        if (StartUP.bannerViewBottom != null)
        {
            StartUP.bannerViewBottom.Show();
        }

        // ChangeTitleLabel does its own lookups of label and button objects, so it does not depend
        // on the four references found below.
        ChangeTitleLabel(Play.GameKind);

        // WaitForRequest and Update use these four references. Update runs only after Start, and a
        // reply is handled in a later frame, so they are set before first use.
        RankingTable = GameObject.Find("RankingTable");
        RankingLine = GameObject.Find("RankingLine");
        MessageText = GameObject.Find("MessageText").GetComponent<Text>();
        scrollbar = GameObject.Find("Scrollbar").GetComponent<Scrollbar>();

        // ランキング取得(歴代)
        GetRanking(StartUP.URL, StartUP.UserName, Play.GameKind, 1, 1);
    }
    //-------------------------------------------------------------------------
    private void Update()
    {
        // On Android, holding Home, Escape (which Unity maps to the back key) or Menu quits the
        // app. Input.GetKey is true on every frame the key is held, and the return skips the
        // scroll handling for that frame.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
            {
                Application.Quit();
                return;
            }
        }

        // This is skipped when the list fits (a max of 0), which avoids dividing by zero. For
        // example, 20 entries give a max of 252, and a table y of 126 then gives a scrollbar value
        // of 0.5.
        if (fltRankingTableYMax > 0f)
        {
            scrollbar.value = RankingTable.transform.localPosition.y / fltRankingTableYMax;
        }

        // The table is clamped to 0..fltRankingTableYMax on every frame, so a drag past either end
        // snaps back. When the max is 0, the table is held at the top.
        if (RankingTable.transform.localPosition.y < 0f)
        {
            RankingTable.transform.localPosition = new Vector3(0, 0f, 0);
        }        
        else if (RankingTable.transform.localPosition.y > fltRankingTableYMax)
        {
            RankingTable.transform.localPosition = new Vector3(0, fltRankingTableYMax, 0);
        }
    }
    //-------------------------------------------------------------------------
    private void ChangeTitleLabel(string GameKind)
    {
        // Captions are found by object name. TitleText is kept as a field because WaitForRequest
        // overwrites it with the list-specific title on every reply.
        TitleText = GameObject.Find("TitleText").GetComponent<Text>();
        OrderLabelText = GameObject.Find("OrderLabelText").GetComponent<Text>();
        ScoreLabelText = GameObject.Find("ScoreLabelText").GetComponent<Text>();
        NameLabelText = GameObject.Find("NameLabelText").GetComponent<Text>();
        DateLabelText = GameObject.Find("DateLabelText").GetComponent<Text>();

        WholeText = GameObject.Find("WholeButton").GetComponent<Button>().GetComponentInChildren<Text>();
        TodayText = GameObject.Find("TodayButton").GetComponent<Button>().GetComponentInChildren<Text>();
        MonthText = GameObject.Find("MonthButton").GetComponent<Button>().GetComponentInChildren<Text>();
        PrivateButton = GameObject.Find("PrivateButton").GetComponent<Button>();
        PrivateText = PrivateButton.GetComponentInChildren<Text>();
        ReturnText = GameObject.Find("ReturnButton").GetComponent<Button>().GetComponentInChildren<Text>();
        WebRankingText = GameObject.Find("WebButton").GetComponent<Button>().GetComponentInChildren<Text>();

        //--------------------------------------------------------------------------
        // ランキング画面の表題及び項目見出し
        //--------------------------------------------------------------------------
        if (StartUP.Language == InformationGetter.English)
        {
            TitleText.text = StartUP.GameTitle + " Ranking";
            OrderLabelText.text = "Ranking";
            ScoreLabelText.text = "Time";
            NameLabelText.text = "Name";
            DateLabelText.text = "Date&Time";

            WholeText.text = "Historical";
            TodayText.text = "Today";
            MonthText.text = "Monthly";
            PrivateText.text = "Private";
            ReturnText.text = "Back";
            WebRankingText.text = "Web\r\nRanking";
        }
        else
        {
            // Any language value other than English gets these Japanese captions.
            TitleText.text = StartUP.GameTitle + " ランキング";
            OrderLabelText.text = "順位";
            ScoreLabelText.text = "時間";
            NameLabelText.text = "名前";
            DateLabelText.text = "日時";

            WholeText.text = "歴代";
            TodayText.text = "今日";
            MonthText.text = "今月";
            PrivateText.text = "個人";
            ReturnText.text = "戻る";
            WebRankingText.text = "Web\r\nランキング";
        }

        //--------------------------------------------------------------------------
        // 名前(UserName)が登録済みのときは、個人ランキングボタンを使用可にします。
        //--------------------------------------------------------------------------
        if (StartUP.IsNameRegistered == true)
        {
            // The enabled flag on the Button component decides whether the private-ranking button
            // takes clicks. The tint (full white, or 0.8 grey) is set separately to show that
            // state.
            PrivateButton.enabled = true;
            PrivateButton.image.color = new Color(1f, 1f, 1f);
        }
        else
        {
            PrivateButton.enabled = false;
            PrivateButton.image.color = new Color(0.8f, 0.8f, 0.8f);
        }
    }
    //-------------------------------------------------------------------------
    // ランキング番組の取得
    //   URL - サーバーのURL
    //   UserName - ユーザー名
    // GameKind - "2x2x2"or"3x3x3"or"4x4x4"
    //   intCommand - "1"=歴代,"2"=今日の,"3"=今月の,"4"=自分のスコア
    //   intStart - 1位からのランクで取得を開始する数
    // 
    //   サーバーメッセージ
    //        0 : ランキングの取得に成功
    //     　-5 : 指定した順位より下にランキング情報が存在しない
    //     -100 : 正常なAnroid用iOS用の電文ではない
    //     -103 : 受信した電文の内容　ゲーム種類が正常ではない
    //  　-104 : 指定した順位より下にランキング情報が存在しない 
    //     -105 : 非常に稀なケースだが、HEXと名前とスコアの一致が、
    //                           データベースでは解読できなかった時のエラー
    //--------------------------------------------------------------------------
    private void GetRanking(string URL, string UserName, string GameKind, int intCommand, int intStart)
    {
        //--------------------------------------------------------------------------
        // ポストするデータ
        //--------------------------------------------------------------------------
        Dictionary<string, string> postData = new Dictionary<string, string>();
        // The user name goes out as a plain form field for every command, not only for the private
        // list.
        postData.Add("UserName", UserName);

        //--------------------------------------------------------------------------
        // 送信バイトデータ
        //--------------------------------------------------------------------------
        byte[] byteSend = new byte[8];

        //--------------------------------------------------------------------------
        // 00-03 要求命令
        //--------------------------------------------------------------------------
        byte[] bytes = new byte[4];
        // The four ASCII command characters open the request. Any intCommand other than 1, 2 or 3
        // asks for the private list, so 4 and any unexpected value behave alike.
        switch (intCommand)
        {
            case 1:     // 歴代
                bytes = System.Text.Encoding.ASCII.GetBytes("GTR?");
                break;
            case 2:     // 今日
                bytes = System.Text.Encoding.ASCII.GetBytes("GTD?");
                break;
            case 3:     // 今月
                bytes = System.Text.Encoding.ASCII.GetBytes("GTM?");
                break;
            default:    // 個人
                bytes = System.Text.Encoding.ASCII.GetBytes("GTP?");
                break;
        }
        // Each command string encodes to exactly 4 ASCII bytes, which fill bytes 0-3.
        bytes.CopyTo(byteSend, 0);

        //--------------------------------------------------------------------------
        //   04 ゲーム種類の設定
        //   0:<なし>
        //   1:2x2x2ゲームの記録を取得
        //   2:3x3x3ゲームの記録を取得
        //   3:4x4x4ゲームの記録を取得
        //--------------------------------------------------------------------------
        byte byteGame = 0x00;
        // A GameKind that is not matched here leaves code 0 in byte 4.
        switch (GameKind)
        {
            case "2x2x2":
                byteGame = 0x01;
                break;
            case "3x3x3":
                byteGame = 0x02;
                break;
            case "4x4x4":
                byteGame = 0x03;
                break;
        }
        byteSend[4] = byteGame;

        //--------------------------------------------------------------------------
        //   05 フィラー
        //--------------------------------------------------------------------------
        byteSend[5] = 0x00;

        //--------------------------------------------------------------------------
        // 06-07 ランキング番組の取得を開始する順位
        //--------------------------------------------------------------------------
        byte[] bytesStart = BitConverter.GetBytes((Int16)intStart);
        // The start rank is sent big-endian. For intStart 1, BitConverter gives 01 00 on a
        // little-endian machine, and reversing it yields 00 01. The Int16 cast limits the start
        // rank to 32767.
        if (System.BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytesStart);
        }
        bytesStart.CopyTo(byteSend, 6);  
        // For the all-time 3x3x3 list from rank 1, the 8 bytes are the ASCII of GTR? followed by
        // 02 00 00 01. intCommand travels on so the reply handler can choose the matching title
        // and messages.
        POST(URL, postData, byteSend, intCommand, GameKind);
    }
    //-------------------------------------------------------------------------
    private void POST(string url, Dictionary<string, string> postData, byte[] byteSend, int intCommand, string GameKind)
    {
        // The name fields are sent as text, and the request bytes as a file part named uploadfile
        // with file name Dummy. Constructing the WWW starts the POST at once.
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in postData)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        form.AddBinaryData("uploadfile", byteSend, "Dummy");

        WWW www = new WWW(url, form);

        StartCoroutine(WaitForRequest(www, intCommand, GameKind));
    }
    //-------------------------------------------------------------------------
    private IEnumerator WaitForRequest(WWW www, int intCommand, string GameKind)
    {
        // Execution resumes once the request has finished, whether it succeeded or failed.
        yield return www;

        try
        {
            //-------------------------------------------------------------------------
            // RankingTableのCloneを削除
            //-------------------------------------------------------------------------
            foreach (Transform objRankingLine in RankingTable.transform)
            {
                // Clones are placed at 292 - 42 * index, so the first clone sits at 250 and every
                // clone falls below 260 and is removed. Children at or above 260 are kept. Destroy
                // takes effect at the end of the frame, so the child list does not change during
                // this loop.
                Vector3 Position = objRankingLine.transform.localPosition;
                if (Position.y < 260f)   // Title部のLinePosition.y =273f;
                {
                    Destroy(objRankingLine.gameObject);
                }
            }

            string strCommand = string.Empty;
            // This picks the localized list name for the title. As in GetRanking, any command
            // other than 1-3 counts as the private list.
            switch (intCommand)
            {
                case 1:
                    if (StartUP.Language == InformationGetter.English)
                    {
                        strCommand = "Historical";
                    }
                    else
                    {
                        strCommand = "歴代";
                    }
                    break;
                case 2:
                    if (StartUP.Language == InformationGetter.English)
                    {
                        strCommand = "Today's";
                    }
                    else
                    {
                        strCommand = "今日の";
                    }
                    break;
                case 3:
                    if (StartUP.Language == InformationGetter.English)
                    {
                        strCommand = "Monthly";
                    }
                    else
                    {
                        strCommand = "今月の";
                    }
                    break;
                default:
                    if (StartUP.Language == InformationGetter.English)
                    {
                        strCommand = "Private";
                    }
                    else
                    {
                        strCommand = "個人";
                    }
                    break;
            }
            //-------------------------------------------------------------------------
            // ゲームの種類表示ラベルを更新
            //-------------------------------------------------------------------------
            if (StartUP.Language == InformationGetter.English)
            {
                // The title is rebuilt on every reply and replaces the plain title set in
                // ChangeTitleLabel. The game name comes from StartUP.GameKindName.
                TitleText.text = "\"" + StartUP.GameTitle + "\" " + strCommand + " Ranking\r\nin " + StartUP.GameKindName;
            }
            else
            {
                TitleText.text = "\"" + StartUP.GameTitle + "\" " + strCommand + "ランキング\r\n" + StartUP.GameKindName;
            }

            //-------------------------------------------------------------------------
            // RankingTableを新規作成する準備
            //-------------------------------------------------------------------------
            OrderText = RankingLine.transform.FindChild("OrderText").gameObject.GetComponent<Text>();
            // After an earlier DisplayRanking these four fields point at the last clone, so here
            // they are reset to the template row's children. Entry 0 and the failure paths below
            // write through them.
            ScoreText = RankingLine.transform.FindChild("ScoreText").gameObject.GetComponent<Text>();
            NameText = RankingLine.transform.FindChild("NameText").gameObject.GetComponent<Text>();
            DateText = RankingLine.transform.FindChild("DateText").gameObject.GetComponent<Text>();

            //-------------------------------------------------------------------------
            // サーバーからの返信にエラーがない時
            //-------------------------------------------------------------------------
            if (www.error == null)
            {
                //-------------------------------------------------------------------------
                // サーバーからレコードデータが通知された時
                //-------------------------------------------------------------------------
                if (www.text != string.Empty)
                {
                    // A non-empty body is read as records. An empty body means the list has no
                    // entries, and a transport error falls to the maintenance message at the end.
                    MessageText.text = string.Empty;

                    // Records are separated by ';'. Each record has at least five ',' fields:
                    // rank, score in milliseconds, a Base64-encoded UTF-8 name, date-time text and
                    // a level. A record starting 1,45678 is shown as rank 1 with 45.678s.
                    string[] ArrRanking = www.text.Split(';');
                    List<int> RankingList = new List<int>();
                    List<int> ScoreList = new List<int>();
                    List<string> NameList = new List<string>();
                    List<System.DateTime> DateTimeList = new List<System.DateTime>();
                    List<int> LevelList = new List<int>();
                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding("UTF-8");

                    bool isError = false;
                    for (int i = 0; i < ArrRanking.Length; i++)
                    {
                        string[] strElement = ArrRanking[i].Split(',');
                        // A record with fewer than five fields means the whole body is taken as a
                        // server error code and shown verbatim. An empty segment, such as one
                        // after a trailing ';', also lands here. Parsing stops at the first such
                        // record.
                        if (strElement.Length < 5)
                        {
                            if (StartUP.Language == InformationGetter.English)
                            {
                                MessageText.text = "Failure in getting ranking - The error code is \"" + www.text + "\".";
                            }
                            else
                            {
                                MessageText.text = "ランキングの取得に失敗しました － エラーコード\"" + www.text + "\"。";
                            }
                            // The template row's background is hidden and its texts are blanked,
                            // because the clones are already gone but the template still holds the
                            // previous list's entry 0.
                            RankingLine.GetComponent<Image>().enabled = false;
                            OrderText.text = string.Empty;
                            ScoreText.text = string.Empty;
                            NameText.text = string.Empty;
                            DateText.text = string.Empty;
                            isError = true;
                            break;
                        }
                        // A field that fails to parse, or a name that is not valid Base64, throws.
                        // The outer catch then ends the handler with the old clones already
                        // removed and the template row unchanged.
                        RankingList.Add(int.Parse(strElement[0]));
                        ScoreList.Add(int.Parse(strElement[1]));
                        NameList.Add(enc.GetString(System.Convert.FromBase64String(strElement[2])));
                        DateTimeList.Add(System.DateTime.Parse(strElement[3]));
                        LevelList.Add(int.Parse(strElement[4]));
                    }

                    // Only a reply in which every record parsed is displayed.
                    if (isError == false)
                    {
                        //-------------------------------------------------------------------------
                        RankingLine.GetComponent<Image>().enabled = true;
                        //-------------------------------------------------------------------------
                        // ランキング表示
                        //-------------------------------------------------------------------------
                        DisplayRanking(RankingList, ScoreList, NameList, DateTimeList, LevelList);

                        // The scrollbar thumb size is 12 divided by the entry count, so 24 entries
                        // give 0.5. The value is reset so the view starts at the top of the new
                        // list.
                        scrollbar.size = 12f / RankingList.Count;
                        scrollbar.value = 0f;
                        // Scrolling starts beyond 14 rows, and each extra entry adds one row
                        // height of 42. For example, 20 entries give 42 * 6 = 252.
                        if (RankingList.Count > 14)
                        {
                            fltRankingTableYMax = 42f * (RankingList.Count - 14);
                        }
                        else
                        {
                            fltRankingTableYMax = 0f;
                        }
                    }
                }
                else
                {
                    // An empty body without a transport error is reported as a failure for the
                    // all-time list, and as nothing registered yet for the other lists.
                    switch (intCommand)
                    {
                        case 1:
                            if (StartUP.Language == InformationGetter.English)
                            {
                                MessageText.text = "Failure in getting \"" + StartUP.GameKindName + "\" ranking information.";
                            }
                            else
                            {
                                MessageText.text = "「" + StartUP.GameKindName + "」ランキング情報の取得に失敗しました。";
                            }
                            break;
                        case 2:
                            if (StartUP.Language == InformationGetter.English)
                            {
                                MessageText.text = "Today's \"" + StartUP.GameKindName + "\" ranking information\r\nis not registered yet.";
                            }
                            else
                            {
                                MessageText.text = "今日の「" + StartUP.GameKindName + "」ランキング情報は\r\nまだ登録されていません。";
                            }
                            break;
                        case 3:
                            if (StartUP.Language == InformationGetter.English)
                            {
                                MessageText.text = "This Month's \"" + StartUP.GameKindName + "\" ranking information\r\nis not registered yet.";
                            }
                            else
                            {
                                MessageText.text = "今月の「" + StartUP.GameKindName + "」ランキング情報は\r\nまだ登録されていません。";
                            }
                            break;
                        default:
                            if (StartUP.Language == InformationGetter.English)
                            {
                                MessageText.text = "Your \"" + StartUP.GameKindName + "\" score informatio\r\nis not registered yet.";
                            }
                            else
                            {
                                MessageText.text = "あなたの「" + StartUP.GameKindName + "」スコアは\r\nまだ登録されていません。";
                            }
                            break;
                    }
                    RankingLine.GetComponent<Image>().enabled = false;
                    OrderText.text = string.Empty;
                    ScoreText.text = string.Empty;
                    NameText.text = string.Empty;
                    DateText.text = string.Empty;
                }
            }
            else
            {
                if (StartUP.Language == InformationGetter.English)
                {
                    MessageText.text = "Failure in registering score\r\nbecause of our server computer maintenance.";
                }
                else
                {
                    MessageText.text = "サーバーがメンテナンス中のため\r\nスコアが登録できませんでした。\r\nご迷惑をおかけしますがサーバーが稼働中にご登録ください。";
                }
                RankingLine.GetComponent<Image>().enabled = false;
                OrderText.text = string.Empty;
                ScoreText.text = string.Empty;
                NameText.text = string.Empty;
                DateText.text = string.Empty;
            }
        }
        catch
        { }
        // The catch swallows every exception from the try block, so this line is reached in all
        // cases and the WWW is always released.
        www.Dispose();
    }
    //-------------------------------------------------------------------------
    // ランキング表示
    //-------------------------------------------------------------------------
    private void DisplayRanking(List<int> RankingList, List<int> ScoreList, List<string> NameList, List<System.DateTime> DateTimeList, List<int> LevelList)
    {
        // icount is the index into all five lists. Entry 0 is written into the template row
        // through the fields WaitForRequest reset, and each later entry gets its own clone.
        int icount = 0;
        foreach (int i in RankingList)
        {
            if (icount > 0)
            {
                // A clone copies the template's current state, including the Image that
                // WaitForRequest enabled just before calling here.
                GameObject objRankingLine = Instantiate(RankingLine, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
                // Odd indexes (1, 3, 5, ...) get a light tint, while even clones keep the
                // template's color, so the rows alternate.
                if (icount % 2 == 1)
                {
                    objRankingLine.GetComponent<Image>().color = new Color(1f, 0.95f, 1f);
                }
                // Passing false keeps the clone's layout relative to the table, so the
                // localPosition set next is measured within RankingTable.
                objRankingLine.transform.SetParent(RankingTable.transform, false);
                // Rows are 42 units apart: index 1 is at 250, index 2 at 208, and so on downward.
                // The same step of 42 sizes fltRankingTableYMax.
                objRankingLine.transform.localPosition = new Vector3(0f, 292f - (icount * 42), 0f);

                OrderText = objRankingLine.transform.FindChild("OrderText").gameObject.GetComponent<Text>();
                ScoreText = objRankingLine.transform.FindChild("ScoreText").gameObject.GetComponent<Text>();
                NameText = objRankingLine.transform.FindChild("NameText").gameObject.GetComponent<Text>();
                DateText = objRankingLine.transform.FindChild("DateText").gameObject.GetComponent<Text>();
            }

            string strDateTime = string.Empty;
            if (StartUP.Language == InformationGetter.English)
            {
                strDateTime = DateTimeList[icount].ToString("MMM/d/yyyy H:mm");
            }
            else
            {
                strDateTime = DateTimeList[icount].ToString("yyyy/M/d H:mm");
            }
            Debug.Log(i.ToString() + ' ' + ScoreList[icount].ToString() + ' ' + NameList[icount] + ' ' + strDateTime + ' ' + LevelList[icount].ToString());

            OrderText.text = i.ToString();
            // Scores arrive in milliseconds. Dividing by 1000 gives seconds, and fewer decimals
            // are shown as the time grows.
            float fltScore = ScoreList[icount] / 1000f;

            // For example, 45678 ms shows as 45.678s, 123456 ms as 123.46s, and 1234567 ms as
            // 1234.6s.
            if (fltScore < 100)
            {
                ScoreText.text = fltScore.ToString("F3") + "s";
            }
            else if (fltScore < 500)
            {
                ScoreText.text = fltScore.ToString("F2") + "s";
            }
            else if (fltScore < 3600)
            {
                ScoreText.text = fltScore.ToString("F1") + "s";
            }
            else
            {
                // From one hour up, the time is split into whole hours, minutes and seconds, and
                // the fraction is dropped. The cast applies before the division, so 3725000 ms
                // becomes 3725 s, which gives 1h2m5s.
                int Hour = (int)fltScore / 3600;
                int Minute = ((int)fltScore - 3600 * Hour) / 60;
                int Second = (int)fltScore - 3600 * Hour - 60 * Minute;

				ScoreText.text = Hour + "h" + Minute + "m" + Second.ToString() + "s";
            }

            // The name was decoded from Base64 as UTF-8 in WaitForRequest, so it is shown as is.
            NameText.text = NameList[icount];
            DateText.text = strDateTime;
            icount++;
        }
    }
    //-------------------------------------------------------------------------
    // 世界ランキングを取得ボタンが押された時に呼び出されるメソッド
    //-------------------------------------------------------------------------
    public void WholeRankingButton_Clicked()
    {
        // ランキング取得
        GetRanking(StartUP.URL, StartUP.UserName, Play.GameKind, 1, 1);
    }
    //-------------------------------------------------------------------------
    // 今日のランキングを取得ボタンが押された時に呼び出されるメソッド
    //-------------------------------------------------------------------------
    public void TodayRankingButton_Clicked()
    {
        // ランキング取得
        GetRanking(StartUP.URL, StartUP.UserName, Play.GameKind, 2, 1);
    }
    //-------------------------------------------------------------------------
    // 今月のランキングを取得ボタンが押された時に呼び出されるメソッド
    //-------------------------------------------------------------------------
    public void MonthRankingButton_Clicked()
    {
        // ランキング取得
        GetRanking(StartUP.URL, StartUP.UserName, Play.GameKind, 3, 1);
    }
    //-------------------------------------------------------------------------
    // 個人のランキングを取得ボタンが押された時に呼び出されるメソッド
    //-------------------------------------------------------------------------
    public void PrivateRankingButton_Clicked()
    {
        // ランキング取得
        GetRanking(StartUP.URL, StartUP.UserName, Play.GameKind, 4, 1);
    }
    //-------------------------------------------------------------------------
    // 戻るボタンが押された時に呼び出されるメソッド
    //-------------------------------------------------------------------------
    public void ReturnButton_Clicked()
    {
        // This loads whatever scene the caller stored in FormerScene, which defaults to Result.
        SceneManager.LoadScene(FormerScene);
    }
    //-------------------------------------------------------------------------
    // WEBランキングボタンが押された時に呼び出されるメソッド
    //-------------------------------------------------------------------------
    public void WebRankingButton_Clicked()
    {
        // Opens the web ranking page in the system browser.
        Application.OpenURL("http://game.obtavan.example/index.php/Cat1No/L120/Cat2No/120/");
    }
    //-------------------------------------------------------------------------
    // スクロールバーがドラッグされた時に呼び出されるメソッド
    //-------------------------------------------------------------------------
    public void ScrollbarValue_Changed()
    {
        // This is the inverse of the mapping in Update: a value of 0 puts the table at the top and
        // 1 puts it at fltRankingTableYMax. With a max of 0, the table stays at 0.
        RankingTable.transform.localPosition = new Vector3(0f, fltRankingTableYMax * scrollbar.value, 0f);
    }
}
