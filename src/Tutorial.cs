/*
 * Drives a five-stage in-game tutorial. Each Start...Tutorial method sets stage and raises that
 * stage's one-shot flag. On the next Update, the block that matches that pair records the start
 * time and hides the close button. It then shows the stage's localized hint, calls
 * Pause.pushTapTutor, reveals that stage's tap animation and clears the flag. Awake finds the
 * animation objects by name and hides them, and Start picks Russian or English from the system
 * language. EndTutorial marks the tutorial passed, disables the component, logs an analytics event
 * and reports the beginner achievement.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class Tutorial : MonoBehaviour
{   
    //OneScriptToTheWorld
    [SerializeField] public Game Game;

    //1st stage of tutorial
    public GameObject startLabel;
    /// <summary>
    /// Current stage, 0 to 4; a stage's block in Update runs only when this matches and that
    /// stage's flag is set.
    /// </summary>
    public int stage;
    public bool firstStageActive;
    public Text tapTutorText;
    public bool labelFadeIn;
    public bool labelFadeOut;
    public bool isCloseBtnActive = true;
    public Pause Pause;

    //2nd stage of tutorial
    public bool secondStageActive;
    //3rd stage of tutorial
    public bool thirdStageActive;
    //4th stage of tutorial
    public bool forthStageActive;
    //5th stage of tutorial
    public bool fifthStageActive;

    //Closing tutor button
    public Text closeTutorBtn;

    //Arrows
    public Image SecondStageImage;
    public Image ThirdStageImage;

    /// <summary>
    /// Time.timeSinceLevelLoad at which the most recent stage was shown.
    /// </summary>
    public float timeOfBeginningTutorial;

    //Optimized tutorial
    public bool justEnded;
    public GameObject tapTip;

    public SpriteRenderer tapRenderer;
    public SpriteRenderer longTapRenderer;
    public CanvasRenderer splashRenderer;
    public CanvasRenderer lineSplashRenderer;
    public CanvasRenderer oneNumSplashRenderer;

    void Awake()
    {
        // GameObject.Find returns only active objects, so each named object must be active when
        // Awake runs; a missing one makes the chained .gameObject throw.
        tapRenderer = GameObject.Find("Tap").gameObject.GetComponent<SpriteRenderer>();
        longTapRenderer = GameObject.Find("Longtap").gameObject.GetComponent<SpriteRenderer>();
        splashRenderer = GameObject.Find("TapAnim").gameObject.GetComponent<CanvasRenderer>();
        lineSplashRenderer = GameObject.Find("TapAnimLine").gameObject.GetComponent<CanvasRenderer>();
        oneNumSplashRenderer = GameObject.Find("TapAnimNumber").gameObject.GetComponent<CanvasRenderer>();

        // Each animation stays hidden until its stage's block in Update shows it.
        tapRenderer.gameObject.SetActive(false);
        longTapRenderer.gameObject.SetActive(false);
        splashRenderer.gameObject.SetActive(false);
        lineSplashRenderer.gameObject.SetActive(false);
        oneNumSplashRenderer.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start ()
    {
        string languageName = SmartLocalization.LanguageManager.Instance.GetSystemLanguageEnglishName();
        // Only a Russian system language picks "ru"; every other language falls back to "en".
        if (languageName == "Russian")
        {
            LanguageManager.Instance.ChangeLanguage("ru");
        }
        else
        {
            LanguageManager.Instance.ChangeLanguage("en");
        }

        closeTutorBtn.text = LanguageManager.Instance.GetTextValue("CloseTapTutorial");
        // Every stage block calls pushTapTutor on this, so a Pause must exist in the scene.
        Pause = FindObjectOfType<Pause>();

        startLabel = GameObject.Find("StartLabel");
        stage = 0;
        started = true;
    }

    public bool started;

    // Update is called once per frame
    void Update ()
    {
        
        if (enabled)
        {
            // Example: StartThirdTutorial sets stage 2 and thirdStageActive; on the next frame the
            // stage 2 block shows "Text Tutor 2" and lineSplashRenderer, then clears the flag so
            // it runs once.
            if (stage == 0 && firstStageActive)
            {
                timeOfBeginningTutorial = Time.timeSinceLevelLoad;

                isCloseBtnActive = false;
                closeTutorBtn.enabled = false;
                tapTutorText.text = LanguageManager.Instance.GetTextValue("TutorFirstStep");
                Pause.pushTapTutor();
                // Clearing the flag stops this block from repeating every frame while stage stays
                // 0.
                firstStageActive = false;

                tapRenderer.gameObject.SetActive(true);
            }

            if (stage == 1 && secondStageActive)
            {
                timeOfBeginningTutorial = Time.timeSinceLevelLoad;

                isCloseBtnActive = false;
                closeTutorBtn.enabled = false;

                tapTutorText.text = LanguageManager.Instance.GetTextValue("Text Tutor 1");
                
                Pause.pushTapTutor();

                secondStageActive = false;

                // Earlier stages' animations are not hidden here; each block only turns its own
                // animation on.
                splashRenderer.gameObject.SetActive(true);
            }

            if (stage == 2 && thirdStageActive)
            {
                timeOfBeginningTutorial = Time.timeSinceLevelLoad;

                isCloseBtnActive = false;
                closeTutorBtn.enabled = false;
                tapTutorText.text = LanguageManager.Instance.GetTextValue("Text Tutor 2");
                

                Pause.pushTapTutor();

                thirdStageActive = false;

                lineSplashRenderer.gameObject.SetActive(true);
            }

            if (stage == 3 && forthStageActive)
            {
                timeOfBeginningTutorial = Time.timeSinceLevelLoad;

                isCloseBtnActive = false;
                closeTutorBtn.enabled = false;

                tapTutorText.text = LanguageManager.Instance.GetTextValue("Text Tutor 3");

                
                Pause.pushTapTutor();

                

                longTapRenderer.gameObject.SetActive(true);

                forthStageActive = false;
            }

            if (stage == 4 && fifthStageActive)
            {
                timeOfBeginningTutorial = Time.timeSinceLevelLoad;

                isCloseBtnActive = false;
                closeTutorBtn.enabled = false;

                tapTutorText.text = LanguageManager.Instance.GetTextValue("Text Tutor 4");
                
                
                Pause.pushTapTutor();
                fifthStageActive = false;

                oneNumSplashRenderer.gameObject.SetActive(true);

            }
        }
    }

    /// <summary>
    /// Only this starter sets enabled, so after EndTutorial disables the component, the later
    /// starters change fields but show nothing until this runs again.
    /// </summary>
    public void StartTutorial()
    {
        enabled = true;
        stage = 0;
        firstStageActive = true;
    }
    public void StartSecondTutorial()
    {
        stage = 1;
        secondStageActive = true;
    }
    public void StartThirdTutorial()
    {
        stage = 2;
        thirdStageActive = true;
    }
    public void StartFourthTutorial()
    {
        stage = 3;
        forthStageActive = true;
    }
    public void StartFifthTutorial()
    {
        stage = 4;
        fifthStageActive = true;
    }
    public void EndTutorial()
    {
        // Marks completion through DataHolder.holder, then disables the component so Update shows
        // no further stages.
        DataHolder.holder.passTutorial();
        enabled = false;
        Analytics.CustomEvent("EndTutotial");
        // Progress 100 reports the beginner achievement as complete; the callback ignores the
        // outcome.
        Social.ReportProgress(GPGSIds.achievement_beginner, 100, (bool success) => {});
        justEnded = true;
    }

    void Diable()
    {
        
    }

    public void GenerateNextBlock()
    {

    }
}
