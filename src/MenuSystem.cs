/*
 * Runs the main menu scene. On start it finds the layout objects and sprites by name and reads the
 * shared DataHolder state to choose play or replay visuals, score text and toggle sprites. It
 * picks Russian or English localization, fills the labels, and then fades the canvas in. Button
 * handlers set flags and switch which layout is active, and Update turns those flags into alpha
 * fades, the Android move-to-background call and the load of the "Level" scene. Every Tap handler
 * and PlayAgain does nothing while the opening fade runs, but the sound and music toggles still
 * work during it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class MenuSystem : MonoBehaviour {
	public Text mainLabel;
	public Image GameNameLabel;
	public Image GameOverLabel;
	public Text MaxScore;
	public Text LastScore;
	public Text buttonLabel;
	public Text InfHeader;
	public Text InfMainTheme;
	public Text InfSoundEffects;
	public Text TutorHeader;
	public Text TutorFirst;
	public Text TutorSecond;
	public Text ExitLabel;
	public Text SettingsLabel;
	public Text InfoLabel;
	public Text MusicLabel;
	public Text SoundsLabel;


	public GameObject soundOnBtn;
	public GameObject musicOnBtn;

	public Sprite musicOnImage;
	public Sprite musicOffImage;

	public Sprite musicOnImageM;
	public Sprite musicOffImageM;

	public CanvasGroup menuCanvas;
	/// <summary>
	/// These flags are set by the button handlers and read by Update. Class bool fields start false
	/// whether or not they have an initializer.
	/// </summary>
	bool fadeIn, tapPlayAgain, tapInfo, tapTutor, tapSettings = false;
	bool tapCloseTutor, tapCloseInfo, tapCloseSettings, tapExit = false;

	AudioSource mainSource;

	GameObject mainLayout, infoLayout, tutorLayout, settingsLayout;
	/// <summary>
	/// The handlers set this to 0 for main, 1 for info, 2 for tutorial and 3 for settings. It is
	/// static, so it keeps its value across scene loads until Start resets it.
	/// </summary>
	static int layout;

	public GameObject mainBtn;
	public Sprite playSprite;
	public Sprite replaySprite;

	public AsyncOperation nextScene;

	void Start () {
		layout = 0;

		mainLayout = GameObject.Find ("MainLayout");
		infoLayout = GameObject.Find ("InfoLayout");
		settingsLayout = GameObject.Find ("SettingsLayout");
		tutorLayout = GameObject.Find ("TutorLayout");

		GameNameLabel = GameObject.Find ("GameNameLabel").GetComponent<Image> ();
		GameOverLabel = GameObject.Find ("GameOverLabel").GetComponent<Image> ();

		// Both back buttons are placed from the screen size, so a 1080x1920 screen puts them at
		// (108, 1632).
		GameObject.Find ("BackBtnTutor").GetComponent<Button> ().gameObject.transform.position = new Vector3 (Screen.width * 0.1f, Screen.height * 0.85f);
		GameObject.Find ("BackBtnSettings").GetComponent<Button> ().gameObject.transform.position = new Vector3 (Screen.width * 0.1f, Screen.height * 0.85f);
	
		mainBtn = GameObject.Find ("Button");

		playSprite = GameObject.Find ("PlaySprite").GetComponent<SpriteRenderer> ().sprite;
		replaySprite = GameObject.Find ("ReplaySprite").GetComponent<SpriteRenderer> ().sprite;

		// After a finished run, the game-over title and replay sprite replace the game title and
		// play sprite.
		if (DataHolder.holder.IsPlayed) {
			GameNameLabel.enabled = false;
			GameOverLabel.enabled = true;
			mainBtn.GetComponent<Image> ().sprite = replaySprite;
		} else {
			GameNameLabel.enabled = true;
			GameOverLabel.enabled = false;
			mainBtn.GetComponent<Image> ().sprite = playSprite;
		}

		mainSource = this.GetComponent<AudioSource> ();

		// A Russian system language selects "ru" and any other language selects "en". This has to
		// happen before InitLabels and the score texts, because those read localized strings.
		string lang = SmartLocalization.LanguageManager.Instance.GetSystemLanguageEnglishName();
		if (lang == "Russian")
			SmartLocalization.LanguageManager.Instance.ChangeLanguage ("ru");
		else
			SmartLocalization.LanguageManager.Instance.ChangeLanguage ("en");

		InitLabels ();

		// For example, a best score of 42 shows as the localized "BestScore" text, then a space,
		// then 42.
		MaxScore.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("BestScore") + " " + DataHolder.holder.MaxScore.ToString ();



		// These lookups overwrite whatever was assigned to the public button and sprite fields in
		// the inspector.
		soundOnBtn = GameObject.Find ("SoundOn");
		musicOnBtn = GameObject.Find ("SoundOnMusic");

		musicOnImage = GameObject.Find ("SoundOnB").GetComponent<SpriteRenderer> ().sprite;
		musicOffImage = GameObject.Find ("SoundOffB").GetComponent<SpriteRenderer> ().sprite;

		musicOnImageM = GameObject.Find ("SoundOnBM").GetComponent<SpriteRenderer> ().sprite;
		musicOffImageM = GameObject.Find ("SoundOffBM").GetComponent<SpriteRenderer> ().sprite;

		if (DataHolder.holder.IsPlayed) {
			LastScore.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("YourScore") + " " + DataHolder.holder.LastScore.ToString ();
		} else {
			// Before any run has been played, the last-score line is left blank.
			LastScore.text = string.Empty;
		}

		if (DataHolder.holder.IsSoundTurn) {
			soundOnBtn.GetComponent<Image> ().sprite = musicOnImage;
		} else {
			soundOnBtn.GetComponent<Image> ().sprite = musicOffImage;
		}

		if (DataHolder.holder.IsMusicTurn) {
			musicOnBtn.GetComponent<Image> ().sprite = musicOnImageM;
		} else {
			musicOnBtn.GetComponent<Image> ().sprite = musicOffImageM;
		}

		// Update adds deltaTime to alpha each frame, so the fade takes about one second. Until it
		// ends, the Tap handlers and PlayAgain ignore input.
		fadeIn = true;
		menuCanvas.alpha = 0;

		mainLayout.SetActive (true);
		tutorLayout.SetActive (false);
		infoLayout.SetActive (false);
		settingsLayout.SetActive (false);
	}
		
	void InitLabels () {
		InfHeader.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("DevelopedBy");
		InfMainTheme.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("MainThemeMusic");
		InfSoundEffects.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("SoundEffects");

		TutorHeader.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("How To Play");
		TutorFirst.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("Text Tutor 1");
		TutorSecond.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("Text Tutor 2");

		ExitLabel.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("Exit");
		InfoLabel.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("Info");
		SettingsLabel.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("Settings");
		MusicLabel.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("Music");
		SoundsLabel.text = SmartLocalization.LanguageManager.Instance.GetTextValue ("Sounds");
	}

	/// <summary>
	/// TurnSound is called first, and the new state it leaves is then read to pick the sprite.
	/// </summary>
	public void soundOn () {
		DataHolder.holder.TurnSound ();

		if (DataHolder.holder.IsSoundTurn) {
			soundOnBtn.GetComponent<Image> ().sprite = musicOnImage;
		} else {
			soundOnBtn.GetComponent<Image> ().sprite = musicOffImage;
		}
	}

	public void musicOn () {
		DataHolder.holder.TurnMusic ();

		if (DataHolder.holder.IsMusicTurn) {
			musicOnBtn.GetComponent<Image> ().sprite = musicOnImageM;
		} else {
			musicOnBtn.GetComponent<Image> ().sprite = musicOffImageM;
		}
	}

	void Update()
	{
		// On Android, the back key or TapExit sends the activity to the background instead of
		// quitting. The flag is cleared first, so one tap makes one call.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown (KeyCode.Escape) || tapExit) {
				tapExit = false;

				AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				obj_Activity.Call<bool>("moveTaskToBack", true);
			}
		}

		if (fadeIn) {
			menuCanvas.alpha += Time.deltaTime;
			if (menuCanvas.alpha >= 1) {
				menuCanvas.alpha = 1;
				fadeIn = false;
			}
		}

		// The fade-out runs three times faster than the opening fade, about a third of a second.
		// Volume drops 1.5 per second, so a volume of 1 reaches about 0.5 by the time alpha hits
		// 0. Then the play count is sent to analytics and "Level" loads.
		if (tapPlayAgain) {
			menuCanvas.alpha -= Time.deltaTime*3;
			mainSource.volume -= Time.deltaTime*1.5f;
			if (menuCanvas.alpha <= 0) {
				menuCanvas.alpha = 0;
				tapPlayAgain = false;

				Analytics.CustomEvent ("RestartGameCount", new Dictionary<string, object> {
					{ "count", DataHolder.holder.countOfPlay }
				});
				SceneManager.LoadScene ("Level");
			}
		}

		// Mute is set again every frame from the music setting, so musicOn takes effect on the
		// next frame.
		if (DataHolder.holder.IsMusicTurn) {
			mainSource.mute = false;
		} else {
			mainSource.mute = true;
		}

		// Switching between the main, tutorial and settings screens resets alpha to zero and sets
		// one of these flags. This block then fades back in over about a third of a second and
		// clears every flag when alpha reaches 1. A tap on Play stops it, so the fade-out can end.
		if ((tapCloseTutor || tapTutor ||  tapSettings || tapCloseSettings) && !tapPlayAgain) {
			menuCanvas.alpha += Time.deltaTime * 3;		
			if (menuCanvas.alpha >= 1) {
				menuCanvas.alpha = 1;
				tapTutor = false;
				tapCloseTutor= false;
				tapCloseSettings= false;
				tapSettings = false;
			}
		}
	}

	/// <summary>
	/// If the player is not signed in, this tries to authenticate first and opens the leaderboard
	/// only on success. The analytics event is sent either way.
	/// </summary>
	public void TapTop()
	{
		if (!fadeIn) {
			if (Social.localUser.authenticated) {
				Social.ShowLeaderboardUI ();
			} else {
				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						Social.ShowLeaderboardUI ();
					}
				});
			}
			Analytics.CustomEvent ("TapTop");
		}
	}

	/// <summary>
	/// This works like TapTop but opens the achievements UI, and it sends its event before
	/// authenticating.
	/// </summary>
	public void TapAchivement()
	{
		if (!fadeIn) {
			Analytics.CustomEvent ("TapAchivement");
			if (Social.localUser.authenticated) {
				Social.ShowAchievementsUI ();
			} else {
				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						Social.ShowAchievementsUI ();
					}
				});
			}
		}
	}

	/// <summary>
	/// Setting alpha to 0 together with the flag lets Update fade the settings screen in.
	/// </summary>
	public void TapSettings(){
		if (!fadeIn) {
			Analytics.CustomEvent ("TapSettings");
			layout = 3;
			tapSettings = true;
			menuCanvas.alpha = 0;
			mainLayout.SetActive (false);
			settingsLayout.SetActive (true);
		}
	}

	/// <summary>
	/// Update treats all four flags the same way, so raising tapCloseTutor here also fades the main
	/// layout back in.
	/// </summary>
	public void TapCloseSettings() {
		if (!fadeIn) {
			layout = 0;
			menuCanvas.alpha = 0;
			tapCloseTutor = true;
			mainLayout.SetActive (true);
			settingsLayout.SetActive (false);
		}
	}

	/// <summary>
	/// Alpha is not reset here, and tapInfo is not one of the flags Update fades on, so the info
	/// screen appears at once.
	/// </summary>
	public void TapInf(){
		if (!fadeIn) {
			layout = 1;
			tapInfo = true;
			settingsLayout.SetActive (false);
			infoLayout.SetActive (true);
		}
	}

	public void TapTutor(){
		if (!fadeIn) {
			layout = 2;
			tapTutor = true;
			menuCanvas.alpha = 0;
			mainLayout.SetActive (false);
			tutorLayout.SetActive (true);
		}
	}

	public void TapCloseTutor() {
		if (!fadeIn) {
			layout = 0;
			menuCanvas.alpha = 0;
			tapCloseTutor = true;
			mainLayout.SetActive (true);
			tutorLayout.SetActive (false);
		}
	}

	/// <summary>
	/// This goes back to the settings screen, not the main one, and it has no fade either.
	/// </summary>
	public void TapCloseInf() {
		if (!fadeIn) {
			layout = 0;
			tapCloseInfo = true;
			settingsLayout.SetActive (true);
			infoLayout.SetActive (false);
		}
	}

	/// <summary>
	/// This only sets a flag. Update acts on it, and only on Android.
	/// </summary>
	public void TapExit(){
		if (!fadeIn)
			tapExit = true;
	}

	/// <summary>
	/// While this flag is set, the fade-in block in Update is skipped so the fade-out can reach
	/// zero and load the level.
	/// </summary>
	public void PlayAgain(){
		if (!fadeIn)
			tapPlayAgain = true;
	}
}
