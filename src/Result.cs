/*
 * Shows the end-of-game result screen in English or Japanese, with the solve time and the player's
 * rankings, and prepares a review pop-up and an interstitial ad. Start looks up the UI objects,
 * formats Play.ScoreTime and seeds StartUP.textShare. It then calls GetOrder, which packs the
 * score into a 16-byte frame and hands it to POST. POST uploads the frame, and the WaitForRequest
 * coroutine writes the returned ranks into OrderText and appends the all-time rank to textShare.
 * The static pop-up and register-button helpers let other classes show or hide these shared
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class Result : MonoBehaviour
{
	public const int nameLengthMin = 2; // The minumum length of this game player's name
	public const int nameLengthMax = 10; // The maximum length of this game player's name
	/// <summary>
	/// Static so that other classes can reach these objects; they hold whatever the latest Start
	/// assigned.
	/// </summary>
	public static Text NoteText;
	public static Text MessageText;
	public static Button RegisterButton;
	public static bool IsScoreRegistered;
	private Text TitleText;
	private Text ScoreText;
	private Text OrderText;
	private Text CommentText;
	private Text NameText;
	private Text RegisterText;
	private Text RankingText;
	private Text InitialText;
	/// <summary>
	/// Form fields for the ranking request; GetOrder adds only "UserName" before posting.
	/// </summary>
	private Dictionary<string, string> postData = new Dictionary<string, string> ();
	public static GoogleMobileAds.Api.InterstitialAd Interstitial;
	public static GameObject PopUPImageObj;
	public static Image PopUPImage;
	private Text PopUPTitle;
	private Text PopUPComment;
	private Text PopUPEvaluationText;
	private Text PopUPLaterText;

	void Start ()
	{
		try {
			Screen.orientation = ScreenOrientation.Portrait;
			if (StartUP.bannerViewTop != null) {
				StartUP.bannerViewTop.Show ();
			}
			if (StartUP.bannerViewBottom != null) {
				StartUP.bannerViewBottom.Show ();
			}
			TitleText = GameObject.Find ("TitleText").GetComponent<Text> ();
			TitleText.text = StartUP.GameTitle;
			OrderText = GameObject.Find ("OrderText").GetComponent<Text> ();
			CommentText = GameObject.Find ("CommentText").GetComponent<Text> ();
			NameText = GameObject.Find ("NameText").GetComponent<Text> ();
			NoteText = GameObject.Find ("NoteText").GetComponent<Text> ();
			NoteText.enabled = true;
			MessageText = GameObject.Find ("MessageText").GetComponent<Text> ();
			MessageText.enabled = false;
			RegisterButton = GameObject.Find ("RegisterButton").GetComponent<Button> ();
			// Must follow the RegisterButton lookup, because the static helper works on that
			// field.
			DisableRegisterButton ();
			RegisterText = RegisterButton.GetComponentInChildren<Text> ();
			RankingText = GameObject.Find ("RankingButton").GetComponent<Button> ().GetComponentInChildren<Text> ();
			InitialText = GameObject.Find ("InitialButton").GetComponent<Button> ().GetComponentInChildren<Text> ();
			if (StartUP.IsNameRegistered) {
				GameObject.Find ("NameField").GetComponent<InputField> ().text = StartUP.UserName;
			}
			PopUPImageObj = GameObject.Find ("PopUPImage");
			PopUPImage = PopUPImageObj.GetComponent<Image> ();
			// ErasePopUP reads the static PopUPImageObj and PopUPImage, so it can only run after
			// both lookups above.
			ErasePopUP ();
			PopUPTitle = PopUPImageObj.transform.FindChild ("Title").GetComponentInChildren<Text> ();
			PopUPComment = PopUPImageObj.transform.FindChild ("Comment").GetComponentInChildren<Text> ();
			PopUPEvaluationText = PopUPImageObj.transform.FindChild ("EvaluationButton").transform.FindChild ("EvaluationText").GetComponentInChildren<Text> ();
			PopUPLaterText = PopUPImageObj.transform.FindChild ("LaterButton").transform.FindChild ("LaterText").GetComponentInChildren<Text> ();
			ScoreText = GameObject.Find ("ScoreText").GetComponent<Text> ();
			// The precision drops as the time grows, e.g. 75.1234 gives "Time: 75.123s" and 512.34
			// gives "Time: 512.34s". From an hour up, whole h/m/s are shown: 3725.4 gives h=1,
			// m=(3725-3600)/60=2, s=3725-3600-120=5, so "1h2m5s".
			if (Play.ScoreTime < 100f) {
				ScoreText.text = "Time: " + Play.ScoreTime.ToString ("F3") + "s";
			} else if (Play.ScoreTime < 1000f) {
				ScoreText.text = "Time: " + Play.ScoreTime.ToString ("F2") + "s";
			} else if (Play.ScoreTime < 3600f) {
				ScoreText.text = "Time: " + Play.ScoreTime.ToString ("F1") + "s";
			} else {
				int h = (int)Play.ScoreTime / 3600;
				int m = ((int)Play.ScoreTime - 3600 * h) / 60;
				int s = (int)Play.ScoreTime - 3600 * h - 60 * m;
				ScoreText.text = "Time: " + h + "h" + m + "m" + s.ToString () + "s";
			}
			// The share text is set before the request starts so that WaitForRequest can append
			// the rank to it once the reply arrives.
			if (StartUP.Language == InformationGetter.English) {
				StartUP.textShare = "I completed CubePuzzle3D in " + ScoreText.text.Replace ("Time: ", string.Empty) + ".";
			} else {
				StartUP.textShare = "CubePuzzle3Dが" + ScoreText.text.Replace ("Time: ", string.Empty) + "で完成。";
			}
			GetOrder (StartUP.URL, StartUP.UserName, Play.GameKind, Play.ScoreTime);
			if (StartUP.Language == InformationGetter.English) {
				ChangeToEnglish ();
			} else {
				ChangeToJapanese ();
			}
			RequestInterstitial ();
		} catch {
		}
	}

	void Update ()
	{
		// On Android, holding Home, Escape or Menu ends the app from this screen.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Home) || Input.GetKey (KeyCode.Escape) || Input.GetKey (KeyCode.Menu)) {
				Application.Quit ();
				return;
			}
		}
	}
    
	/// <summary>
	/// Builds a 16-byte payload. Bytes 0-3 are the ASCII tag, bytes 4-5 are the big-endian short 8,
	/// byte 6 is the cube code and byte 7 is zero. Bytes 8-11 are the big-endian score in
	/// milliseconds and bytes 12-15 are zero.
	/// </summary>
	private void GetOrder (string URL, string UserName, string GameKind, float ScoreTime)
	{
        
		postData.Add ("UserName", UserName);
        
		byte[] GameFrame = new byte[8];
		byte[] H_Time = System.Text.Encoding.ASCII.GetBytes ("GTO?");
		H_Time.CopyTo (GameFrame, 0);
		byte[] Length = BitConverter.GetBytes ((short)8);
		// The length is reversed on little-endian hosts, so the bytes are always sent high byte
		// first: 8 becomes 00 08.
		if (BitConverter.IsLittleEndian) {
			Array.Reverse (Length);
		}
		Length.CopyTo (GameFrame, 4);
		byte Cube = 0;
		// 2x2x2, 3x3x3 and 4x4x4 map to 1, 2 and 3; any other kind leaves the code at 0.
		switch (GameKind) {
		case "2x2x2":
			Cube = 1;
			break;
		case "3x3x3":
			Cube = 2;
			break;
		case "4x4x4":
			Cube = 3;
			break;
		}
		GameFrame [6] = Cube;
		GameFrame [7] = 0;
		byte[] Score = new byte[8];
		// The score is truncated to whole milliseconds and sent big-endian, e.g. 2.5 s gives 2500
		// and the bytes 00 00 09 C4.
		byte[] Time = BitConverter.GetBytes ((int)(1000f * ScoreTime));
		if (BitConverter.IsLittleEndian) {
			Array.Reverse (Time);
		}
		Time.CopyTo (Score, 0);
		Score [4] = 0;
		Score [5] = 0;
		Score [6] = 0;
		Score [7] = 0;
		byte[] byteData = new byte[16];
		GameFrame.CopyTo (byteData, 0);
		Score.CopyTo (byteData, 8);

		POST (URL, postData, byteData, GameKind);
	}
    
	private void POST (string url, Dictionary<string, string> postData, byte[] byteData, string GameKind)
	{
		WWWForm form = new WWWForm ();
		foreach (KeyValuePair<string, string> post_arg in postData) {
			form.AddField (post_arg.Key, post_arg.Value);
		}
		// The frame goes up as a file field named "uploadfile" next to the text fields.
		form.AddBinaryData ("uploadfile", byteData, "Dummy");
		WWW www = new WWW (url, form);
		StartCoroutine (WaitForRequest (www, GameKind));
	}

	/// <summary>
	/// The yield waits until the request finishes. A reply with more than three ';'-separated
	/// fields is read as ranks: all-time, daily, monthly and then personal. A reply with fewer
	/// fields is treated as an error code in field 0. A transport error shows the maintenance
	/// message.
	/// </summary>
	private IEnumerator WaitForRequest (WWW www, string GameKind)
	{
		yield return www;
		if (www.error == null) {
			string[] ArrRanking = www.text.Split (';');
			if (ArrRanking.Length > 3) {
				// Parsing assumes the first four fields are integers; the personal line appears
				// only when that rank is above 0.
				int intPRanking = int.Parse (ArrRanking [3]);
				if (StartUP.Language == InformationGetter.English) {
					string strHSuffix = GetEnglishSuffix (int.Parse (ArrRanking [0]));
					string strDSuffix = GetEnglishSuffix (int.Parse (ArrRanking [1]));
					string strMSuffix = GetEnglishSuffix (int.Parse (ArrRanking [2]));
					string strPSuffix = GetEnglishSuffix (int.Parse (ArrRanking [3]));
					OrderText.text = "This score time is\r\n・" + ArrRanking [0] + strHSuffix + " highest record ever\r\n・Daily " + ArrRanking [1] + strDSuffix + " highest record\r\n・Monthly " + ArrRanking [2] + strMSuffix + " highest record\r\n";
					if (intPRanking > 0) {
						OrderText.text += "・Private " + ArrRanking [3] + strPSuffix + " highest record\r\n";
					}
					OrderText.text += "in \"" + StartUP.GameKindName + "\".";
					// Only the all-time rank goes into the share text.
					StartUP.textShare += ArrRanking [0] + strHSuffix + " highest record ever!";
				} else {
					OrderText.text = "このスコア時間は\r\n「" + StartUP.GameKindName + "」で\r\n・歴代" + ArrRanking [0] + "位\r\n・今日の" + ArrRanking [1] + "位\r\n・今月の" + ArrRanking [2] + "位\r\n";
					if (intPRanking > 0) {
						OrderText.text += "・個人の" + ArrRanking [3] + "位\r\n";
					}
					OrderText.text += "の記録です。";
					StartUP.textShare += "歴代" + ArrRanking [0] + "位の記録だよ！";
				}
			} else {
				if (StartUP.Language == InformationGetter.English) {
					OrderText.text = "Failure in getting ranking - The error code is \"" + ArrRanking [0] + "\".";
				} else {
					OrderText.text = "順位の取得に失敗しました － エラーコード\"" + ArrRanking [0] + "\"。";
				}
			}
		} else {
			if (StartUP.Language == InformationGetter.English) {
				OrderText.text = "Failure in getting ranking because of our server computer maintenance.";
			} else {
				OrderText.text = "サーバーがメンテナンス中のため順位を取得できませんでした。\r\nご迷惑をおかけしますが、サーバーが稼働中に再度お試しください。";
			}
		}
		// Disposed after both success and failure paths have updated OrderText.
		www.Dispose ();
	}
	// 英語表記用の派生語
	private string GetEnglishSuffix (int intOrder)
	{
		string strSuffix = string.Empty;
		// Numbers ending in 11-13 are forced to "th". Otherwise the last digit decides: 21 gives
		// "st", 102 gives "nd", 112 gives "th" and 0 gives "th".
		intOrder = (intOrder % 100 >= 11 && intOrder % 100 <= 13) ? 0 : intOrder % 10;
		switch (intOrder) {
		case 1:
			strSuffix = "st";
			break;
		case 2:
			strSuffix = "nd";
			break;
		case 3:
			strSuffix = "rd";
			break;
		default:
			strSuffix = "th";
			break;
		}
		return strSuffix;
	}
	// 以下2つはクラス間の直接の参照を防ぐために作る
	public static void DisableRegisterButton ()
	{
		// Disabling the component blocks taps, and the grey tint shows this; EnableRegisterButton
		// restores a light pink tint.
		RegisterButton.enabled = false;
		RegisterButton.image.color = new Color (0.8f, 0.8f, 0.8f);
	}

	public static void EnableRegisterButton ()
	{
		RegisterButton.enabled = true;
		RegisterButton.image.color = new Color (1f, 0.9f, 1f);
	}
    
	private void ChangeToEnglish ()
	{
		// An empty stored name means the player must type one first, so the prompt asks for a
		// nickname as well.
		if (StartUP.UserName == string.Empty) {
			CommentText.text = "Enter your nickname and tap the register button\r\nto register this score time.";
		} else {
			CommentText.text = "Tap the register button\r\nto register this score time.";
		}
		NameText.text = "Nickname";
		NoteText.text = "The length of Nickname should be between " + nameLengthMin.ToString () + " and " + nameLengthMax.ToString () + " characters in full-size or half-size.";
		RegisterText.text = "Register";
		RankingText.text = "See Ranking";
		InitialText.text = "Top";
		PopUPTitle.text = "Request of the review";
		PopUPComment.text = "Thank you for playing CubePuzzle3D. Please evaluate this application if you don't mind.Thank you for your cooperation.";
		PopUPEvaluationText.text = "Evaluate now";
		PopUPLaterText.text = "Evaluate later";
	}
    
	private void ChangeToJapanese ()
	{
		if (StartUP.UserName == string.Empty) {
			CommentText.text = "ニックネームを入力し登録ボタンを\r\nタップすればスコア時間が登録できます。";
		} else {
			CommentText.text = "登録ボタンをタップすれば\r\nスコア時間が登録できます。";
		}
		NameText.text = "ニックネーム";
		NoteText.text = "ニックネームは" + nameLengthMin.ToString () + "～" + nameLengthMax.ToString () + "文字の半角または全角";
		RegisterText.text = "登録";
		RankingText.text = "ランキング\r\nを見る";
		InitialText.text = "初期画面";
		PopUPTitle.text = "レビューのお願い";
		PopUPComment.text = "いつもCubePuzzle3Dをお楽しみ頂きありがとうございます。1分程度で済みますので、よろしければアプリの評価にご協力お願い致します。";
		PopUPEvaluationText.text = "今すぐ評価する";
		PopUPLaterText.text = "後で評価する";
	}

	/// <summary>
	/// Creates and starts loading an interstitial in the shared static field.
	/// </summary>
	private void RequestInterstitial ()
	{
		// iOS用のアプリIDを指定する
		string id = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        
		GoogleMobileAds.Api.AdRequest request;
        
		// Initialize an InterstitialAd.
		Interstitial = new GoogleMobileAds.Api.InterstitialAd (id);
        
		// The request registers a test device ID with the ad library.
		request = new GoogleMobileAds.Api.AdRequest.Builder ().AddTestDevice ("YOUR_TEST_DEVICE_ID").Build ();
        
		// Load the interstitial with the request.
		Interstitial.LoadAd (request);
	}

	/// <summary>
	/// Hides the panel's own Image and every Image and Text under it. Index 0 puts it first among
	/// its siblings, so the siblings draw over it.
	/// </summary>
	public static void ErasePopUP ()
	{
		PopUPImage.enabled = false;
		Image[] Images = PopUPImageObj.GetComponentsInChildren<Image> ();
		Text[] Texts = PopUPImageObj.GetComponentsInChildren<Text> ();
		foreach (Image element in Images) {
			element.enabled = false;
		}
		foreach (Text element in Texts) {
			element.enabled = false;
		}
		PopUPImageObj.transform.SetSiblingIndex (0);
	}

	/// <summary>
	/// Turns everything back on, and a high sibling index moves the panel after its siblings so it
	/// draws on top of them.
	/// </summary>
	public static void DisplayPopUP ()
	{
		PopUPImage.enabled = true;
		Image[] Images = PopUPImageObj.GetComponentsInChildren<Image> ();
		Text[] Texts = PopUPImageObj.GetComponentsInChildren<Text> ();
		foreach (Image element in Images) {
			element.enabled = true;
		}
		foreach (Text element in Texts) {
			element.enabled = true;
		}
		PopUPImageObj.transform.SetSiblingIndex (50);
	}

	/// <summary>
	/// The store page opens in the current language. StartUP.StartNumber records that the player
	/// chose to evaluate, while LaterButton_Tapped resets it to 0.
	/// </summary>
	public void EvaluationButton_Tapped ()
	{
		ErasePopUP ();
		if (StartUP.Language == InformationGetter.English) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=en");
		} else {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.obtavan.CubePuzzle3D&hl=ja");
		}
		StartUP.StartNumber = -10000;
	}

	public void LaterButton_Tapped ()
	{
		ErasePopUP ();
		StartUP.StartNumber = 0;
	}
}
