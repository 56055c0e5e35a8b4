/*
 * Handles the register, ranking, share and start-scene buttons. RegisterButton_Clicked compares
 * the entered name with the stored name and the registered flags, then picks one of four commands.
 * SetScoreName packs an 18-byte request, POST sends it with the name fields, and the
 * WaitForRequest coroutine reads the numeric reply. On success it updates
 * Result.IsScoreRegistered, StartUP.UserName and StartUP.IsNameRegistered, disables the register
 * button and, when a name was set, saves it with WriteFile. Every message goes to
 * Result.MessageText in English or Japanese.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RegisterButton : MonoBehaviour
{
    /// <summary>
    /// This is the text box the name is typed into. It is read on each register click and
    /// overwritten with the accepted name after a successful registration.
    /// </summary>
    public InputField InputNameField;

    //--------------------------------------------------------------------------
    private string UserNameNew = string.Empty;
    //--------------------------------------------------------------------------
    public void RegisterButton_Clicked()
    {     
        try
        {
            // A progress message is shown at once. Validation failures replace it immediately, and
            // WaitForRequest replaces it when the reply arrives.
            Result.NoteText.enabled = false;
            Result.MessageText.text = "登録中・・・";
            Result.MessageText.enabled = true;

            // Trim drops spaces at both ends before the comparison and the length check, so " Ab "
            // is taken as "Ab" with length 2.
            UserNameNew = InputNameField.text.Trim();
            // A changed name selects a command from the stored state, while an unchanged name can
            // only send the score.
            if (UserNameNew != StartUP.UserName)
            {
                //--------------------------------------------------------------------------
                //　以下、NameNewとUserNameが異なる場合 
                //--------------------------------------------------------------------------
                if ((UserNameNew.Length >= Result.nameLengthMin) && (UserNameNew.Length <= Result.nameLengthMax))
                {
                    // The checks run in order. An already registered score means only the name is
                    // sent (2). Otherwise a name already registered means a rename together with
                    // the score (4). Otherwise a first name is sent with the score (3).
                    if (Result.IsScoreRegistered == true)
                    {
                        //--------------------------------------------------------------------------
                        // 名前変更・記録説あり・既存記録あり・(テーブルセット可能ならば実行)
                        //--------------------------------------------------------------------------
                        SetScoreName(StartUP.URL,UserNameNew, Play.GameKind, Play.ScoreTime, 2);      //電文ヘッダ部の命令文字のみ異なる
                    }
                    else if (StartUP.IsNameRegistered == true)
                    {
                        //--------------------------------------------------------------------------
                        // 名前変更・記録なし・名前あり・(テーブルチェック可能ならばを実行)
                        //--------------------------------------------------------------------------
                        SetScoreName(StartUP.URL, UserNameNew, Play.GameKind, Play.ScoreTime, 4);      //電文ヘッダ部の命令文字のみ異なる
                    }
                    else
                    {
                        //--------------------------------------------------------------------------
                        // 名前変更・記録なし・名前なし・(記録エントリ可能ならば実行)
                        //--------------------------------------------------------------------------
                        SetScoreName(StartUP.URL, UserNameNew, Play.GameKind, Play.ScoreTime, 3);      //電文ヘッダ部の命令文字のみ異なる
                    }
                }
                else
                {
                    //--------------------------------------------------------------------------
                    // 入力した名前が2文字未満又は10文字を超えて不正な場合
                    //--------------------------------------------------------------------------
                    if(StartUP.Language == InformationGetter.English)
                    {
                        Result.MessageText.text = "Your name should be between " + Result.nameLengthMin.ToString() + " and " + Result.nameLengthMax.ToString() + " half-width or full-pitch characters.";
                    }
                    else
                    {
                        Result.MessageText.text = "名前は" + Result.nameLengthMin.ToString() + "文字～" + Result.nameLengthMax.ToString() + "文字の全角または半角で入力して下さい。";
                    }
                }
            }
            else
            {
                //--------------------------------------------------------------------------
                // 前回の登録時と同じ名前で登録を行おうとした場合
                //--------------------------------------------------------------------------
                if(Result.IsScoreRegistered == false)
                {
                    //--------------------------------------------------------------------------
                    //　同じ名前だが、スコアは未登録なので、スコア登録は可能
                    //--------------------------------------------------------------------------
                    SetScoreName(StartUP.URL, StartUP.UserName, Play.GameKind, Play.ScoreTime, 1);    //電文ヘッダ部の命令文字のみ異なる
                }
                else
                {
                    //--------------------------------------------------------------------------
                    // このスコアは登録済みなので、スコア登録不能
                    //--------------------------------------------------------------------------
                    if (StartUP.Language == InformationGetter.English)
                    {
                        // No request is sent in this case. The message names the stored user, and
                        // the register button is turned off through Result.DisableRegisterButton.
                        Result.MessageText.text = "This score time of " + StartUP.UserName + " is already registered.";
                    }
                    else
                    {
                        Result.MessageText.text = StartUP.UserName + "さんのこのスコア時間は\r\n既に登録されています。";
                    }
                    Result.DisableRegisterButton();
                }
            }

            // This runs on every click, including failed validation, and before the server
            // replies. Once StartUP.StartNumber exceeds StartUP.ReviewStartNumber a popup is
            // shown; otherwise the interstitial ad is shown, but only if it has finished loading.
            if (StartUP.StartNumber > StartUP.ReviewStartNumber)
            {
                Result.DisplayPopUP();
            }
            else
            {
                //　ADMOBを表示する
                //　ADMOBがまだ用意できていないときは表示しない
                if (Result.Interstitial.IsLoaded())
                {
                    Result.Interstitial.Show();
                }
            }
        }
        catch
        { }
    }
    //-------------------------------------------------------------------------
    public void RankingButton_Clicked()
    {
        //　ランキング画面へ戻るための前の画面の名前を設定
        Ranking.FormerScene = "Result";

        // Ranking.FormerScene was just set to Result, so the Back button in the ranking scene
        // loads this scene again.
        SceneManager.LoadScene("Ranking");
    }
    //-------------------------------------------------------------------------
    public void ShareButton_Clicked()
    {
        // The share link is chosen by platform, and by language on Android. On any other platform
        // StartUP.URLShare keeps whatever value it already held.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (StartUP.Language == InformationGetter.English)
            {
                //　en
                StartUP.URLShare = "https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=en";
            }
            else
            {
                //　ja
                StartUP.URLShare = "https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=ja";
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            StartUP.URLShare = "http://game.obtavan.example/index.php/Cat1No/L140/";
        }

        //--------------------------------------------------------------------------
        // 文言 + URL + イメージ
        //--------------------------------------------------------------------------
        SocialConnector.Share(StartUP.textShare, StartUP.URLShare, StartUP.imagePathShare);
    }
    //-------------------------------------------------------------------------
    public void InitialButton_Clicked()
    {
        SceneManager.LoadScene("StartUP");
    }
    //-------------------------------------------------------------------------
    // スコアの登録
    //
    //   URL - サーバーのURL
    //   UserName - ユーザー名
    //   GameKind - "2x2x2"or"3x3x3"or"4x4x4"
    //   ScoreTime - スコア時間
    //   intCommand 
    //        1 : スコアのみ       
    //        2 : 名前のみ 
    //        3 : スコアと名前
    //        4 : 名前変更とスコア
    //
    //   サーバーメッセージ
    //        0 : スコアだけの更新に成功
    //        1 : 名前を新規に登録に成功
    //        2 : 名前だけ変更に成功
    //        3 : 名前変更＆スコアの更新に成功
    //     -200 : このスコアすでに登録済みのスコア時間より大きい
    //     -201 : スコア時間 > 11111(1h51m51.111s)
    //     -202 : 名前 > 10文字
    //     -203 : UCSの文字数のバイト長 <> 24
    //     -204 : 名前の解読に失敗/正しい名前ではない
    //     -205 : ランキング登録情報と名前の組み合わせの解読失敗
    //     -300 : スコア未登録で名前登録だけは不可
    //     -301 : 名前重複
    //     -500 : 更新処理でのUpdateに失敗
    //--------------------------------------------------------------------------
    private void SetScoreName(string URL, string UserName, string GameKind, float ScoreTime, int intCommand)
    {
        //--------------------------------------------------------------------------
        // ポストする名前と文字列の配列
        //--------------------------------------------------------------------------
        Dictionary<string, string> postData = new Dictionary<string, string>();
        // Every command sends the name to register as UserName. The rename commands (2 and 4) also
        // send the stored name as UserNameOld.
        postData.Add("UserName", UserName);

        //--------------------------------------------------------------------------
        // 送信バイトデータ
        //--------------------------------------------------------------------------
        byte[] byteSend = new byte[8];

        //--------------------------------------------------------------------------
        // 00-03 要求命令
        //--------------------------------------------------------------------------
        byte[] bytes = new byte[4];

        // Any intCommand other than 1-3 is sent as the rename-with-score request, which is how
        // command 4 is handled.
        switch (intCommand)
        {
            case 1:     // スコアのみ
                bytes = System.Text.Encoding.ASCII.GetBytes("STS?");
                break;
            case 2:     // 名前のみ
                bytes = System.Text.Encoding.ASCII.GetBytes("STN?");
                // StartUP.UserName still holds the old name here; it is replaced only after a
                // successful reply.
                postData.Add("UserNameOld", StartUP.UserName);
                break;
            case 3:     // スコアと名前
                bytes = System.Text.Encoding.ASCII.GetBytes("STA?");
                break;
            default:    // 名前変更とスコア
                bytes = System.Text.Encoding.ASCII.GetBytes("STR?");
                postData.Add("UserNameOld", StartUP.UserName);
                break;
        }
        bytes.CopyTo(byteSend, 0);

        //--------------------------------------------------------------------------
        // 04 - 05 スコア時間の電文データバイト長
        //         スコア  4
        //         指紋    4
        //         合成数  2
        //     　合計=10
        //--------------------------------------------------------------------------
        byte[] bytesLength = BitConverter.GetBytes((Int16)10);
        // The length field is 10, sent big-endian as 00 0A. It counts the score-and-check block
        // that follows the 8-byte header.
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytesLength);
        }
        bytesLength.CopyTo(byteSend, 4);


        //--------------------------------------------------------------------------
        // 06 ゲーム種類の設定
        // 0:<なし>、1:2x2x2ゲーム、2:3x3x3ゲーム、3:4x4x4ゲーム
        //--------------------------------------------------------------------------
        byte byteGame = 0x00;
        // These are the same game codes as in the ranking request, and an unknown kind stays 0.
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
        byteSend[6] = byteGame;

        //--------------------------------------------------------------------------
        // 07 フィラー
        //--------------------------------------------------------------------------
        byteSend[7] = 0x00;

        //--------------------------------------------------------------------------
        // スコア時間の電文を生成する
        //  08-11 スコア
        //  12-13 indexs  乱数を生成させて、一番目の数値
        //  14-15 indexs2 乱数を生成させて、二番目の数値
        //  16-17 intTotal = indexs + indexs2
        //--------------------------------------------------------------------------
        byte[] byteTime = new byte[10];
        // The time in seconds becomes whole milliseconds, truncated toward zero, so 12.5 s becomes
        // 12500. It is sent big-endian in bytes 8-11 of the final request.
        byte[] bytesTime = BitConverter.GetBytes((Int32)(1000f * ScoreTime));
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytesTime);
        }
        bytesTime.CopyTo(byteTime, 0);

        //--------------------------------------------------------------------------
        // 乱数を生成させて、指紋をつける
        //--------------------------------------------------------------------------
        Int16 indexs = (short)UnityEngine.Random.Range(0, 10000);
        // With int arguments, Random.Range excludes the upper bound, so each random value is
        // 0-9999 and fits an Int16. bytesLength is reused here only as a scratch buffer.
        bytesLength = BitConverter.GetBytes(indexs);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytesLength);
        }
        bytesLength.CopyTo(byteTime, 4);

        Int16 indexs2 = (short)UnityEngine.Random.Range(0, 10000);
        bytesLength = BitConverter.GetBytes(indexs2);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytesLength);
        }
        // The second random value goes at offset 6 of the time block, which is bytes 14-15 of the
        // final request.
        bytesLength.CopyTo(byteTime, 6);

        //--------------------------------------------------------------------------
        // 指紋をつける２つの数値を加算して、検算用の数値を合わせる。
        //--------------------------------------------------------------------------
        Int16 intTotal = (Int16)(indexs + indexs2);
        // The sum lets the receiver check the two random values. It is at most 9999 + 9999 =
        // 19998, which fits an Int16, and 1234 with 5678 gives 6912.
        bytesLength = BitConverter.GetBytes(intTotal);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytesLength);
        }
        bytesLength.CopyTo(byteTime, 8);

        //--------------------------------------------------------------------------
        // 上記で作成したスコア時間の電文データと命令、ゲーム種類の初期値を
        // 一つの電文に合成する
        //--------------------------------------------------------------------------
        byte[] byteSendMerge = new byte[18];
        // The final 18 bytes are: 0-3 command, 4-5 length, 6 game code, 7 zero, 8-11 score, 12-13
        // and 14-15 the random values, and 16-17 their sum. Every number is big-endian.
        byteSend.CopyTo(byteSendMerge, 0);
        byteTime.CopyTo(byteSendMerge, 8);

        // intCommand is carried to WaitForRequest so the reply is read according to what was sent.
        POST(URL, postData, byteSendMerge, intCommand);
    }
    //--------------------------------------------------------------------------
    private void POST(string url, Dictionary<string, string> postData, byte[] byteSend, int intCommand)
    {
        // The form layout matches the ranking request: text fields, plus the binary request as
        // uploadfile.
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in postData)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        form.AddBinaryData("uploadfile", byteSend, "Dummy");

        WWW www = new WWW(url, form);

        StartCoroutine(WaitForRequest(www, intCommand));
    }
    //-------------------------------------------------------------------------
    private IEnumerator WaitForRequest(WWW www, int intCommand)
    {
        // Execution resumes when the request has finished or failed.
        yield return www;
       
        try
        {
            if (www.error == null)
            {
                //-------------------------------------------------------------------------
                // サーバーから返ってきたデータから登録エラーの再取得
                //-------------------------------------------------------------------------
                int intError = int.Parse(www.text);
                // The body must be a plain integer. Anything else makes int.Parse throw, the catch
                // ends the handler, and the progress message stays on screen. 0 means success, -9
                // means maintenance, and any other value is shown as an error code, with -7 given
                // its own message for the name commands.
                if (intError == 0)
                {
                    switch (intCommand)
                    {
                        case 1:
                            if(StartUP.Language == InformationGetter.English)
                            {
                                // Command 1 changes no name, so StartUP.UserName already holds the
                                // registered name.
                                Result.MessageText.text = "This score time of " + StartUP.UserName + "\r\nhas registered.";
                            }
                            else
                            {
                                Result.MessageText.text = StartUP.UserName + "さんのスコア時間は\r\n正常に登録されました。";
                            }

                            //-------------------------------------------------------------------------
                            // スコアが登録された表現
                            //-------------------------------------------------------------------------
                            Result.IsScoreRegistered = true;

                            Result.DisableRegisterButton();
                            break;
                        case 2:
                            if (StartUP.Language == InformationGetter.English)
                            {
                                // The message is built before StartUP.UserName is overwritten, so
                                // it can show both the old and the new name.
                                Result.MessageText.text = "Your name had changed from\"" + StartUP.UserName + "\" to \"" + UserNameNew + "\".";
                            }
                            else
                            {
                                Result.MessageText.text = "名前が\"" + StartUP.UserName + "\"から\"" + UserNameNew + "\"に変更されました。";
                            }

                            //-------------------------------------------------------------------------
                            // 名前が登録済みになったことを表現
                            //-------------------------------------------------------------------------
                            StartUP.UserName = UserNameNew;
                            InputNameField.text = UserNameNew;
                            StartUP.IsNameRegistered = true;

                            // Result.DisableRegisterButton runs first, then WriteFile saves
                            // StartUP.UserName, which is why the save comes after the assignment
                            // above.
                            Result.DisableRegisterButton();
                            WriteFile();
                            break;
                        default:
                            if (StartUP.Language == InformationGetter.English)
                            {
                                // Commands 3 and 4 (and any other value) end here. After this
                                // branch both the score and the name count as registered.
                                Result.MessageText.text = "This score time of " + UserNameNew + "\r\nhas registered correctly.";
                            }
                            else
                            {
                                Result.MessageText.text = UserNameNew + "さんのスコア時間は\r\n正常に登録されました。";
                            }

                            //-------------------------------------------------------------------------
                            // スコアが登録された表現
                            //-------------------------------------------------------------------------
                            Result.IsScoreRegistered = true;

                            //-------------------------------------------------------------------------
                            // 名前が登録済みになったことを表現
                            //-------------------------------------------------------------------------
                            InputNameField.text = UserNameNew;
                            StartUP.UserName = UserNameNew;
                            StartUP.IsNameRegistered = true;

                            Result.DisableRegisterButton();
                            WriteFile();
                            break;  
                    }
                }
                else if (intError == -9)
                {
                    //-------------------------------------------------------------------------
                    // レンタルサーバーのシステムメンテナンスにより、サーバーが動作していない
                    // また、サーバーがトラブルの対応中
                    //-------------------------------------------------------------------------
                    if (StartUP.Language == InformationGetter.English)
                    {
                        Result.MessageText.text = "Failure in registering information because of our server computer maintenance.\r\nPlease register after finishing server computer maintenance.";
                    }
                    else
                    {
                        Result.MessageText.text = "サーバーがメンテナンス中のため登録できませんでした。\r\nご迷惑をおかけしますが、メンテナンス終了後にご登録ください。";
                    }
                }
                else
                {
                    // For command 1 every failure is shown as a code. For the name commands, -7
                    // gets a duplicate-name message instead.
                    switch (intCommand)
                    {
                        case 1:
                            //-------------------------------------------------------------------------
                            // 登録　失敗 
                            //-------------------------------------------------------------------------
                            if (StartUP.Language == InformationGetter.English)
                            {
                                Result.MessageText.text = "Failure in registering score time - The error code is \"" + intError + "\".";
                            }
                            else
                            {
                                Result.MessageText.text = "スコア時間の登録に失敗しました － エラーコード\"" + intError + "\"。";
                            }
                            break;
                        case 2:
                            //-------------------------------------------------------------------------
                            // 更新名前登録　失敗 
                            //-------------------------------------------------------------------------
                            if (intError == -7)
                            {
                                if (StartUP.Language == InformationGetter.English)
                                {
                                    Result.MessageText.text = "Failure in registering name because of duplicated name.\r\nRegister again after rename.";
                                }
                                else
                                {
                                    Result.MessageText.text = "他の方の名前と重複しているため登録できません。\r\n名前を変更して再度登録して下さい。";
                                }
                            }
                            else
                            {
                                if (StartUP.Language == InformationGetter.English)
                                {
                                    Result.MessageText.text = "Failure in registering name - The error code is \"" + intError + "\".";
                                }
                                else
                                {
                                    Result.MessageText.text = "名前の登録に失敗しました － エラーコード\"" + intError + "\"。";
                                }
                            }
                            break;
                        default:
                            //-------------------------------------------------------------------------
                            // 更新登録　失敗 
                            //-------------------------------------------------------------------------
                            if (intError == -7)
                            {
                                if (StartUP.Language == InformationGetter.English)
                                {
                                    Result.MessageText.text = "Failure in registering name because of duplicated name.\r\nRegister again after rename.";
                                }
                                else
                                {
                                    Result.MessageText.text = "他の方の名前と重複しているため登録できません。\r\n名前を変更して再度登録して下さい。";
                                }
                            }
                            else
                            {
                                if (StartUP.Language == InformationGetter.English)
                                {
                                    Result.MessageText.text = "Failure in registering name or score time - The error code is \"" + intError + "\".";
                                }
                                else
                                {
                                    Result.MessageText.text = "名前またはスコア時間の登録に失敗しました － エラーコード\"" + intError + "\"。";
                                }
                            }
                            break;
                    }

                }
            }
            else
            {
                // On a transport failure no flag or name changes, so the stored state stays as it
                // was before the click.
                if (StartUP.Language == InformationGetter.English)
                {
                    Result.MessageText.text = "Failure in access to our server.\r\nPlease try again later.";
                }
                else
                {
                    Result.MessageText.text = "サーバーアクセス中にエラーが発生しました。\r\nご迷惑をおかけしますが、時間をおいてからご登録して下さいますようお願い致します。";
                }
            }
        }
        catch
        { }
        // This runs after the try block whether or not an exception was caught.
        www.Dispose();
    }
    //-------------------------------------------------------------------------
    private void WriteFile()
    {
        try
        {
            // StartUP.NameFile is overwritten (append is false) with the current name as one UTF-8
            // line. Any I/O error is ignored, which leaves the new name only in memory.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(StartUP.NameFile, false, System.Text.Encoding.UTF8))
            {
                sw.WriteLine(StartUP.UserName);
            }
        }
        catch
        { }
    }
}
