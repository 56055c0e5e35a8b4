/*
 * Sets up the scene shown when play time exceeds its limit. Start forces portrait orientation and
 * reseeds the random generator. It then re-shows StartUP's shared banners, matches the sound and
 * mute buttons to StartUP.IsMute, and fills in the localized texts. Update quits on Android when a
 * system key is held, and the click handlers either return to StartUP or toggle the shared mute
 * flag.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimeOver : MonoBehaviour 
{
	private Text TitleText;
	private Text LevelText;
	private Text TimeText;
	private Text MessageTitle;
	private Text MessageText;
	private Button InitButton;
	private Button SoundButton;
	private Button MuteButton;

	// Use this for initialization
	void Start () 
	{
		Screen.orientation = ScreenOrientation.Portrait;
		UnityEngine.Random.seed = Environment.TickCount;

		// Each banner is optional, so only non-null ones are shown again.
		if(StartUP.bannerViewTop != null) StartUP.bannerViewTop.Show();
		if(StartUP.bannerViewBottom != null) StartUP.bannerViewBottom.Show();

		// The buttons must be found first, because the toggle handlers and the language methods
		// dereference them.
		InitButton = GameObject.Find("InitButton").GetComponent<Button>();
		SoundButton = GameObject.Find("SoundButton").GetComponent<Button>();
		MuteButton = GameObject.Find("MuteButton").GetComponent<Button>();
		// Calling the handler that matches the saved flag rewrites the same value and leaves only
		// the opposite button visible; for example, when muted, Sound is hidden and Mute is shown.
		if(StartUP.IsMute)
		{
			SoundButton_Clicked();
		}
		else
		{
			MuteButton_Clicked();
		}

		// Resets the shared flag to false each time this scene starts.
		Result.IsScoreRegistered = false;

		// Get UI
		this.TitleText = GameObject.Find("TitleText").GetComponent<Text>();
		this.TitleText.text = StartUP.GameTitle;

		this.LevelText = GameObject.Find("LevelText").GetComponent<Text>();
		this.LevelText.text = StartUP.GameKindName;

		this.MessageTitle = GameObject.Find("MessageTitle").GetComponent<Text>();
		this.MessageText = GameObject.Find("MessageText").GetComponent<Text>();
		if(StartUP.Language == InformationGetter.English)
		{
			this.ChangeToEnglish();
		}
		else
		{
			this.ChangeToJapanese();
		}

		// 秒数の初期化
		this.TimeText = GameObject.Find("TimeText").GetComponent<Text>();
		// Formats 7 with one decimal, giving for example "Time: 7.0h", which matches the seven
		// hours in the message.
		this.TimeText.text = "Time: " + 7f.ToString("F1") + "h";
	}

	// Update is called once per frame
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// GetKey is true while a key is held, so holding any of these keys exits the app.
			if(Input.GetKey(KeyCode.Home) ||
			   Input.GetKey(KeyCode.Escape) ||
			   Input.GetKey(KeyCode.Menu))
			{
				Application.Quit();
				return;
			}
		}
	}

	// 初期画面ボタンを押したときにここに飛ばす
	public void InitButton_Clicked()
	{
		SceneManager.LoadScene("StartUP");
	}

	// 英語
	private void ChangeToEnglish()
	{
		this.InitButton.GetComponentInChildren<Text>().text = "Top";
		this.MessageTitle.text = "Game Over!";
		this.MessageText.text = "Play time is over the limit\r\n" + 7.ToString() + " hours!";
	}

	// 日本語
	private void ChangeToJapanese()
	{
		this.InitButton.GetComponentInChildren<Text>().text = "初期画面";
		this.MessageTitle.text = "ゲームオーバー!";
		this.MessageText.text = 7.ToString() + "時間を超過\r\nしましたので終了しました。";
	}
    
	public void SoundButton_Clicked() 
	{
		StartUP.IsMute = true;
		this.SoundButton.enabled = false;
		this.SoundButton.GetComponent<Image>().enabled = false;
		this.MuteButton.enabled = true;
		this.MuteButton.GetComponent<Image>().enabled = true;
	}
	
	public void MuteButton_Clicked() 
	{
		StartUP.IsMute = false;
		this.SoundButton.enabled = true;
		this.SoundButton.GetComponent<Image>().enabled = true;
		this.MuteButton.enabled = false;
		this.MuteButton.GetComponent<Image>().enabled = false;
	}
}
