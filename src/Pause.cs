/*
 * Drives the game's overlay menus: pause, tutorial text, settings, info, win, game over and the
 * tap-tutorial overlay, all on one canvas. Button handlers such as pushPause, win or pushSettings
 * switch which layout objects are active, set a CanvasGroup's starting alpha and raise a flag.
 * Update then moves that alpha a little each frame and clears the flag when it reaches 0 or 1,
 * doing any deferred layout swap at the end of a fade-out. The static pause flag is set while the
 * overlay is up and cleared once it has fully faded. Start must run first, because it finds every
 * layout and button by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SmartLocalization;

public class Pause : MonoBehaviour {

	/// <summary>
	/// Static, so its value outlives a scene load; pushHome and pushRestart clear it before loading
	/// a new scene.
	/// </summary>
	public static bool pause = false;



	public Canvas menu;
	public CanvasGroup menuCanvas;
	public CanvasGroup winCanvas;
	public CanvasGroup InfoCanvas;
	public GameObject soundOnBtn;
	public GameObject musicOnBtn;
	public Game game;
	public Text TutorHeader;
	public Text TutorFirst;
	public Text TutorSecond;
	public Text ExitLabel;
	public Text SettingsLabel;
	public Text InfoLabel;
	public Text MusicLabel;
	public Text SoundsLabel;
	public Text MainThemeInfoLabel;
	public Text DesignedByInfoLabel;
	public Text SoundsInfoLabel;
	public Text scoreGameOver;
	public Sprite musicOnImage;
	public Sprite musicOffImage;
	public Sprite soundsOnImage;
	public Sprite soundsOffImage;
	public Text winHeaderText;
	public Text winText;
	public AudioClip CongrateSound;
	public AudioSource AudioSource;

	private bool fadeInPause;
	private bool fadeInTapRestart;

	private bool fadeInResume;
	private bool fadeInHome;

	/// <summary>
	/// Rate of the menu fades: at 4 a full fade takes about 0.25 s, and the win and tap-tutorial
	/// fade-ins divide it by 2, taking about 0.5 s. The settings, info and tutor panels use a fixed
	/// rate of 3, about 0.33 s.
	/// </summary>
	private float fadeInCf = 4f;

	private BoxCollider2D pauseBtn;
	private SpriteRenderer pauseBtnObj;

	private GameObject mainLayout;
	private GameObject tutorLayout;
	private GameObject winLayout;
	public GameObject tapTutorLayout;


	public GameObject settingsLayout;
	public GameObject infoLayout;
	public GameObject gameOverLayout;
	private bool tapTapTutor;
	private bool tapCloseTapTutor;

	/// <summary>
	/// Records the panel last opened: 0 main, 1 tutor, 2 win, 3 tap tutorial, 5 settings, 6 info, 7
	/// game over.
	/// </summary>
	private static int layout;

	public CanvasGroup tutorCanvas;
	public CanvasGroup gameOverCanvas;
	public CanvasGroup SettingsCanvas;

	private bool tapTutor;
	private bool tapCloseTutor;
	private bool isWin;
	private bool isWinClose;
	private bool tapSettings;
	private bool tapSettingsClose;
	private bool isGameOver;

	private bool tapInfo;
	private bool tapInfoClose;

	public GameObject CongratsRus;
	public GameObject CongratsEng;
	public GameObject recordRus;
	public GameObject recordEng;

	public Tutorial tutorial;

	/// <summary>
	/// Set when a tap starts closing the tap-tutorial overlay, so more taps during the fade-out
	/// don't call closeTapTutorial again; the fade-out clears it when done.
	/// </summary>
	public bool isTutorLayoutClosing = false;

	public bool isEng;

	public Color imageColor;

	/// <summary>
	/// Set once the tap-tutorial overlay has fully faded in during tutorial stage 0; stages 0 and 3
	/// accept a closing tap only after that.
	/// </summary>
	public bool isRenderOfTutorialEnded = false;

	void Start () {
		layout = 0;
		AudioSource = GetComponent<AudioSource>();
		// GameObject.Find returns only active objects, so these layouts must be active in the
		// scene; the end of Start deactivates all but the main layout.
		mainLayout = GameObject.Find("MainLayout");
		tutorLayout = GameObject.Find ("TutorLayout");
		winLayout = GameObject.Find ("WinLayout");
		tapTutorLayout = GameObject.Find ("TutorTap");
		settingsLayout = GameObject.Find ("SettingsLayout");
		infoLayout = GameObject.Find ("InfoLayout");
		gameOverLayout = GameObject.Find ("GameOverLayout");
		recordEng = GameObject.Find ("NewRecordEng");
		recordRus = GameObject.Find ("NewRecordRus");
		CongratsEng = GameObject.Find ("ImageEng");
		CongratsRus = GameObject.Find ("ImageRus");
		// Keeps the background's original RGB so its alpha can be set later (0.914 here, 0.96 at
		// game over) without changing the colour.
		imageColor = GameObject.Find ("ImageBg").GetComponent<Image>().color;
		GameObject.Find ("ImageBg").GetComponent<Image>().color = new Color(imageColor.r, imageColor.g, imageColor.b, 0.914f);

		tutorCanvas = tutorLayout.GetComponent<CanvasGroup>();
		winCanvas = winLayout.GetComponent<CanvasGroup>();
		SettingsCanvas = settingsLayout.GetComponent<CanvasGroup>();
		InfoCanvas = infoLayout.GetComponent<CanvasGroup>();
		gameOverCanvas = gameOverLayout.GetComponent<CanvasGroup>();
		tutorial = FindObjectOfType<Tutorial>();

		pauseBtnObj = GameObject.Find ("PauseButton").GetComponent<SpriteRenderer>();
		pauseBtn = GameObject.Find ("PauseButton").GetComponent<BoxCollider2D>();
		menu = FindObjectOfType<Canvas>();
		menuCanvas = GetComponent<CanvasGroup>();
		menu.enabled = false;
		soundOnBtn = GameObject.Find("SoundOn");
		soundsOnImage = GameObject.Find("SoundOnB").GetComponent<SpriteRenderer>().sprite;
		soundsOffImage = GameObject.Find("SoundOffB").GetComponent<SpriteRenderer>().sprite;
		musicOnBtn = GameObject.Find ("SoundOnMusic");
		musicOnImage = GameObject.Find("SoundOnBM").GetComponent<SpriteRenderer>().sprite;
		musicOffImage = GameObject.Find("SoundOffBM").GetComponent<SpriteRenderer>().sprite;
		// Screen-space position at 10% of width and 85% of height; on a 1080x1920 screen that is
		// (108, 1632).
		GameObject.Find ("BackBtnTutor").GetComponent<Button>().gameObject.transform.position = new Vector3(Screen.width * 0.1f, Screen.height * 0.85f);


		GameObject.Find ("BackBtn").GetComponent<Button>().gameObject.transform.position = 
			new Vector3(Screen.width * 0.1f, Screen.height * 0.85f);

		game = FindObjectOfType<Game>();

		// Shows the sound and music buttons in the state stored in DataHolder.
		if (DataHolder.holder.IsSoundTurn)
			soundOnBtn.GetComponent<Image>().sprite = soundsOnImage;
		else
			soundOnBtn.GetComponent<Image>().sprite = soundsOffImage;

		if (DataHolder.holder.IsMusicTurn)
			musicOnBtn.GetComponent<Image>().sprite = musicOnImage;
		else
			musicOnBtn.GetComponent<Image>().sprite = musicOffImage;

		// A Russian system language selects "ru" and hides the English images; any other language
		// selects "en" and hides the Russian ones. isEng is kept for GameOver and RateUs.
		string language = LanguageManager.Instance.GetSystemLanguageEnglishName();

		if (language == "Russian")
		{
			LanguageManager.Instance.ChangeLanguage("ru");
			CongratsEng.GetComponent<Image>().enabled = false;
			recordEng.GetComponent<Image>().enabled = false;
			isEng = false;
		}
		else
		{
			LanguageManager.Instance.ChangeLanguage("en");
			CongratsRus.GetComponent<Image>().enabled = false;
			recordRus.GetComponent<Image>().enabled = false;
			isEng = true;
		}

		// The pause button stays hidden while the tutorial runs.
		if (tutorial.enabled)
			pauseBtnObj.enabled = false;

		menuCanvas.alpha = 0;
		mainLayout.SetActive(true);
		tutorLayout.SetActive(false);
		settingsLayout.SetActive(false);
		infoLayout.SetActive(false);
		gameOverLayout.SetActive(false);

        // Runs after ChangeLanguage so every label is read in the chosen language.
        InitLabels();
	}

	void InitLabels () {
		TutorHeader.text = LanguageManager.Instance.GetTextValue("How To Play");
		TutorFirst.text = LanguageManager.Instance.GetTextValue("Text Tutor 1");
		TutorSecond.text = LanguageManager.Instance.GetTextValue("Text Tutor 2");
		ExitLabel.text = LanguageManager.Instance.GetTextValue("Exit");
		InfoLabel.text = LanguageManager.Instance.GetTextValue("Info");
		SettingsLabel.text = LanguageManager.Instance.GetTextValue("Settings");
		MusicLabel.text = LanguageManager.Instance.GetTextValue("Music");
		SoundsLabel.text = LanguageManager.Instance.GetTextValue("Sounds");
		MainThemeInfoLabel.text = LanguageManager.Instance.GetTextValue("MainThemeMusic");
		DesignedByInfoLabel.text = LanguageManager.Instance.GetTextValue("DevelopedBy");
		SoundsInfoLabel.text = LanguageManager.Instance.GetTextValue("SoundEffects");
	}

	void Update () {
        // Touches
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPoint = new Vector2(worldPoint.x, worldPoint.y);

                // OverlapPoint returns a single collider at the touch point, so the button reacts
                // only when its own collider is the one returned.
                if (pauseBtn == Physics2D.OverlapPoint(touchPoint))
                {
                    // The sprite's enabled state also acts as the "pause allowed" switch;
                    // pushPause, pushTapTutor and GameOver turn it off.
                    if (pauseBtnObj.enabled)
                        pushPause();
                }
            }
        }
        if (tutorial.isCloseBtnActive == false)
        {
            // The tutorial close button becomes usable one second after timeOfBeginningTutorial.
            if ((Time.timeSinceLevelLoad - tutorial.timeOfBeginningTutorial) > 1)
            {
                tutorial.isCloseBtnActive = true;
                tutorial.closeTutorBtn.enabled = true;
            }
        }
        if (tutorial.enabled && tutorial.started)
            {
				// In stages 0 and 3, any touch or click closes the overlay once it has finished
				// rendering. The same input is then passed to Block.CheckUserInput, so the tap
				// also counts in the game.
				if (tutorial.stage == 0 || tutorial.stage == 3) 
					{
					if ((Input.touchCount > 0 || Input.GetMouseButtonDown(0))) 
						{
						if(tapTutorLayout.active && isTutorLayoutClosing == false && tutorial.isCloseBtnActive == true&& isRenderOfTutorialEnded == true)
							{
							Debug.Log("AZAZAZA!");
							isTutorLayoutClosing = true;
							closeTapTutorial();
							FindObjectOfType<Block>().CheckUserInput();
							}
						}
					}
				else 
					{
				    // Other stages take only a touch that is not Moved, Stationary or Ended (that
				    // is, Began or Canceled), or a mouse press.
				    if ((Input.touchCount > 0 && Input.touches[0].phase != TouchPhase.Moved && Input.touches[0].phase != TouchPhase.Stationary && Input.touches[0].phase != TouchPhase.Ended) || Input.GetMouseButtonDown(0)) 
						{
						if(tapTutorLayout.active && isTutorLayoutClosing == false && tutorial.isCloseBtnActive == true)
							{
							// Stage 2 leaves the closing flag unset, because closeTapTutorial then
							// starts the next tutorial step instead of fading out, and the overlay
							// must still accept a later tap.
							if (tutorial.stage!=2) 
								{
								isTutorLayoutClosing = true;
								}
							closeTapTutorial();
							}
						}
					}

			}

		// Pause and the canvas are switched on every frame of the fade-in. At 60 fps each frame
		// adds about 0.067, so the menu is fully visible after about 15 frames.
		if (fadeInPause) {
			pause = true;
			menu.enabled = true;
			 menuCanvas.alpha += Time.deltaTime * fadeInCf;
			if (menuCanvas.alpha >= 1) {
				menuCanvas.alpha = 1;
				fadeInPause = false;
			}
		}

		if (fadeInResume) {
			menuCanvas.alpha -= Time.deltaTime * fadeInCf;
			// Only at alpha 0 are pause and the canvas switched off, so the game stays paused for
			// the whole fade-out.
			if (menuCanvas.alpha <= 0) {
				menuCanvas.alpha = 0;
				pause = false;
				menu.enabled = false;
				fadeInResume = false;
			}
		}

		if (tapSettings) 
		{
			SettingsCanvas.alpha += Time.deltaTime * 3;
			if (SettingsCanvas.alpha >= 1) 
			{
				SettingsCanvas.alpha = 1;
				tapSettings = false;
			}


		}


		if (tapSettingsClose) 
		{
			SettingsCanvas.alpha -= Time.deltaTime * 3;
			// The switch back to the main layout waits until the fade-out ends, so the settings
			// panel stays visible while it fades.
			if (SettingsCanvas.alpha <= 0) {
				SettingsCanvas.alpha = 0;
				tapSettingsClose = false;

				mainLayout.SetActive(true);
				settingsLayout.SetActive(false);
			}
		}

		if (tapInfo) {
			InfoCanvas.alpha += Time.deltaTime * 3;
			if (InfoCanvas.alpha >= 1) {
				InfoCanvas.alpha = 1;
				tapInfo = false;
			}
		}

		// The game-over group and the whole menu fade in together at rate 3, ending when
		// menuCanvas reaches 1; the background is kept at alpha 0.96.
		if (isGameOver) {
		
			gameOverCanvas.alpha += Time.deltaTime * 3;
			menuCanvas.alpha += Time.deltaTime * 3;
			GameObject.Find ("ImageBg").GetComponent<Image>().color = new Color (imageColor.r, imageColor.g, imageColor.b, 0.96f);
			if (menuCanvas.alpha >= 1) {
				gameOverCanvas.alpha = 1;
				menuCanvas.alpha = 1;
				isGameOver = false;
			}
		}

		if (tapInfoClose) 
		{
			InfoCanvas.alpha -= Time.deltaTime * 3;
			// Closing info returns to the settings layout, not the main one.
			if (InfoCanvas.alpha <= 0) {
				InfoCanvas.alpha = 0;
				tapInfoClose = false;

				settingsLayout.SetActive(true);
				infoLayout.SetActive(false);
			}

		}

		if (tapTutor) {
			tutorCanvas.alpha += Time.deltaTime * 3;
			if (tutorCanvas.alpha >= 1) {
				tutorCanvas.alpha = 1;
				tapTutor = false;
			}
		}

		if (tapCloseTutor) {
			tutorCanvas.alpha -= Time.deltaTime * 3;
			if (tutorCanvas.alpha <= 0) {
				tutorCanvas.alpha = 0;
				tapCloseTutor = false;

				mainLayout.SetActive(true);
				tutorLayout.SetActive(false);
			}
		}


		// Win fades in at half the normal rate, over about 0.5 s.
		if (isWin) {
			pause = true;
			menu.enabled = true;
			menuCanvas.alpha += Time.deltaTime * fadeInCf/2;
			if (menuCanvas.alpha >= 1) {
				menuCanvas.alpha = 1;
				isWin = false;
			}
		}

		if (isWinClose) {
			menuCanvas.alpha -= Time.deltaTime * fadeInCf;
			if (menuCanvas.alpha <= 0) {
				menuCanvas.alpha = 0;
				pause = false;
				isWinClose = false;
				menu.enabled = false;
				winLayout.SetActive(false);
			}
		}




		// Keeps the game paused and the pause button hidden while the tap-tutorial overlay
		// appears.
		if (tapTapTutor) {
			pause = true;
			pauseBtnObj.enabled = false;

			menu.enabled = true;
			menuCanvas.alpha += Time.deltaTime * fadeInCf/2;
			if (menuCanvas.alpha >= 1) {
				menuCanvas.alpha = 1;
				tapTapTutor = false;
				if (tutorial.stage==0) {
					isRenderOfTutorialEnded = true;
				}
			}
		}
		
		// Every tutorial hint renderer is hidden on each frame of the fade-out. When it ends, the
		// overlay, win and main layouts are switched off and isTutorLayoutClosing is cleared, so
		// the next overlay can be closed.
		if (tapCloseTapTutor) {
			pauseBtnObj.enabled = true;
			menuCanvas.alpha -= Time.deltaTime * fadeInCf;
			tutorial.tapRenderer.gameObject.SetActive (false);
			tutorial.longTapRenderer.gameObject.SetActive (false);
			tutorial.splashRenderer.gameObject.SetActive (false);
			tutorial.lineSplashRenderer.gameObject.SetActive (false);

			
			if (menuCanvas.alpha <= 0) {
				menuCanvas.alpha = 0;
				pause = false;
				tutorial.SecondStageImage.enabled = false;
				tutorial.ThirdStageImage.enabled = false;
				tapCloseTapTutor = false;
				menu.enabled = false;
				tapTutorLayout.SetActive(false);
				winLayout.SetActive(false);
				mainLayout.SetActive(false);

				isTutorLayoutClosing = false;
			}
		}
		// The audio source's mute follows the stored sound setting every frame, so a toggle made
		// elsewhere takes effect at once.
		if (DataHolder.holder.IsSoundTurn) {
			AudioSource.mute = false;
		} else {
			AudioSource.mute = true;
		}
	}

	public void pushResume()
	{


		// Cancels any fade-in still running. The pause button, star label and score text that
		// pushPause hid are restored.
		fadeInPause = false;
		fadeInResume = true;
		pauseBtnObj.enabled = true;
		game.starLabel.enabled = true;
		game.UpdateScoreLabel();
	}

	/// <summary>
	/// count must be one of the five listed strings; any other value leaves winText as it was. The
	/// alpha starts at 0 for the isWin fade in Update.
	/// </summary>
	public void win(string count)
	{

		isWin = true;
		layout = 2;
		menuCanvas.alpha = 0;
		mainLayout.SetActive(false);
		winLayout.SetActive(true);
		tutorLayout.SetActive(false);
		tapTutorLayout.SetActive(false);
		winHeaderText.text = LanguageManager.Instance.GetTextValue("Congratulations");

		switch(count) {
		case "300":
			winText.text = LanguageManager.Instance.GetTextValue("You Earn 300");
			break;
		case "1000":
			winText.text = LanguageManager.Instance.GetTextValue("You Earn 1000");
			break;
		case "3000":
			winText.text = LanguageManager.Instance.GetTextValue("You Earn 3000");
			break;
		case "5000":
			winText.text = LanguageManager.Instance.GetTextValue("You Earn 5000");
			break;
		case "10000":
			winText.text = LanguageManager.Instance.GetTextValue("You earn 10000");
			break;
		}
		AudioSource.PlayOneShot(CongrateSound);
	}

	public void closeWin()
	{

		// Starts the fade-out from full alpha even if the win fade-in hadn't finished.
		menuCanvas.alpha = 1;
		isWinClose = true;
	}

	public void closeTapTutorial()
	{
		// Stage 2 moves on to the next tutorial step without hiding the overlay. Other stages show
		// the background again (pushTapTutor hides it at stages 0 and 3) and fade out, and stage 4
		// also ends the tutorial and stores the time in game.tutorialTime.
		if (tutorial.stage==2) {
			tutorial.StartFifthTutorial();
		} else {
			menuCanvas.alpha = 1;
			GameObject.Find ("ImageBg").GetComponent<Image>().enabled = true;
			tapCloseTapTutor = true;
			if (tutorial.stage == 4)
				{
				tutorial.EndTutorial();
				game.tutorialTime = Time.timeSinceLevelLoad;
				}
		}
	}

	public void pushHome()
	{
		// Both flags are cleared before the scene load, so the static pause doesn't carry over
		// into the GameOver scene.
		DataHolder.holder.IsPlayed = false;
		pause = false;
		SceneManager.LoadScene("GameOver");

		fadeInHome = true;
	}

	public void soundOn()
	{
		// Toggles first, then sets the sprite from the new state.
		DataHolder.holder.TurnSound();

		if (DataHolder.holder.IsSoundTurn)
			soundOnBtn.GetComponent<Image>().sprite = soundsOnImage;
		else
			soundOnBtn.GetComponent<Image>().sprite = soundsOffImage;
	}

	public void soundMusicOn()
	{
		DataHolder.holder.TurnMusic();

		if (DataHolder.holder.IsMusicTurn)
			musicOnBtn.GetComponent<Image>().sprite = musicOnImage;
		else
			musicOnBtn.GetComponent<Image>().sprite = musicOffImage;
	}

	public void pushPause()
	{
		// Cancels a resume fade that may still be running, so the two fades don't fight over the
		// alpha.
		fadeInResume = false;
		fadeInPause = true;
		layout = 0;
		mainLayout.SetActive(true);
		tutorLayout.SetActive(false);
		winLayout.SetActive(false);
		settingsLayout.SetActive(false);
		tapTutorLayout.SetActive(false);
		infoLayout.SetActive(false);
		gameOverLayout.SetActive(false);
		pauseBtnObj.enabled = false;
		// Score and star label are hidden while the menu is shown; pushResume restores them.
		game.scoreLabel.text = string.Empty;
		game.starLabel.enabled = false;
	}

	public void pushTutor()
	{
		layout = 1;
		tapTutor = true;
		// Alpha 0 is the starting point of the tapTutor fade-in in Update; pushSettings and
		// PushInfo follow the same pattern.
		tutorCanvas.alpha = 0;
		mainLayout.SetActive(false);
		tutorLayout.SetActive(true);
	}

	public void pushSettings()
	{
		layout = 5;
		tapSettings = true;
		SettingsCanvas.alpha = 0;
		mainLayout.SetActive(false);
		settingsLayout.SetActive(true);
	}

	public void pushCloseSettings()
	{
		layout = 0;
		// Alpha 1 is the starting point of the fade-out; the layout swap happens in Update once it
		// reaches 0.
		SettingsCanvas.alpha = 1;
		tapSettingsClose = true;
	}

	public void pushCloseTutor()
	{
		layout = 0;
		tutorCanvas.alpha = 1;
		tapCloseTutor = true;
	}

	public void GameOver(bool newRecord, int score)
	{
		Debug.Log("gameOver");
		isGameOver = true;
		// Unlike pushPause, this pauses at once rather than when the fade-in begins.
		pause = true;
		menu.enabled = true;
		// Only the new-record image in the current language is shown; without a record both are
		// hidden.
		if (newRecord) {
			if (isEng) {
			recordEng.GetComponent<Image>().enabled = true;
			recordRus.GetComponent<Image>().enabled = false;
			} else {
			recordEng.GetComponent<Image>().enabled = false;
			recordRus.GetComponent<Image>().enabled = true;
			}
		} 
		else
		{
			recordEng.GetComponent<Image>().enabled = false;
			recordRus.GetComponent<Image>().enabled = false;
		}
		gameOverLayout.SetActive(true);
		mainLayout.SetActive(false);
		winLayout.SetActive(false);
		tutorLayout.SetActive(false);
		settingsLayout.SetActive(false);
		tapTutorLayout.SetActive(false);
		infoLayout.SetActive(false);
		// Only the game-over group is reset to 0; menuCanvas rises from its current alpha.
		gameOverCanvas.alpha = 0;
		layout = 7;
		pauseBtnObj.enabled = false;
		AudioSource.PlayOneShot(CongrateSound);
		scoreGameOver.text = score.ToString();
	}

	public void TapExit()
	{
		// Calls the Android activity's moveTaskToBack through the UnityPlayer class, sending the
		// app to the background instead of quitting.
		AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call<bool>("moveTaskToBack", true);
	}

	public void PushInfo()
	{
		layout = 6;
		tapInfo = true;
		InfoCanvas.alpha = 0;
		settingsLayout.SetActive(false);
		infoLayout.SetActive(true);
	}
	
	public void PushCloseInfo()
	{
		layout = 0;
		InfoCanvas.alpha = 1;
		tapInfoClose = true;
	}

	public void RateUs()
	{
		// Opens a rating page that matches the language chosen in Start.
		if (isEng) {
			Application.OpenURL("https://feedback.example/forms/rate-en");
		} else {
			Application.OpenURL("https://feedback.example/forms/rate-ru");
		}
	}

	public void pushRestart()
	{
		// Clears the static pause before reloading the Level scene.
		pause = false;
		menu.enabled = true;
		SceneManager.LoadScene("Level");
	}

	public void PushShare()
	{

	}


	public void pushTapTutor()
	{
		tapTapTutor = true;
		// At stages 0 and 3 the background image is hidden while the overlay shows;
		// closeTapTutorial turns it back on.
		if (tutorial.stage==0 || tutorial.stage ==3) {
		GameObject.Find ("ImageBg").GetComponent<Image>().enabled = false;
		}
		layout = 3;
		menuCanvas.alpha = 0;
		mainLayout.SetActive(false);
		winLayout.SetActive(false);
		tutorLayout.SetActive(false);
		tapTutorLayout.SetActive(true);
	}
}
