/*
 * Drives one falling numbered block. On start it takes a type and color, either fixed by tutorial
 * stage, drawn at random, or copied from the NextBlock preview, which it then refills. Each frame,
 * unless paused, it reads keys, mouse and touch to shift columns or speed the drop, steps down by
 * deltaMove, and asks Game to update the grid and check for splashes. When the next cell is
 * blocked it snaps onto the block below or the floor, hands itself to Game.DeleteRow and disables
 * itself; the splash and destroy methods then play animations and update the shown number.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class Block : MonoBehaviour
{
    void playSplashSound()
    {
        AudioSource.PlayOneShot(SplashSound);
    }

    /// <summary>
    /// Static, so it keeps counting across every Block instance for the whole run; nothing shown
    /// here resets it.
    /// </summary>
    public static int countOfStarted = 0;
    /// <summary>
    /// Scaled time of the last fall step, compared with Time.time * fallCoificent to pace the
    /// steps.
    /// </summary>
    float fall = 0f;
    public float fallSpeed = 0.000001f;
    public int fallCoificent = 10000;
    /// <summary>
    /// Vertical step per fall tick, negative to move down; copied from Game in Init, switched to
    /// fastSpeed while a touch is held, and restored when the touch ends.
    /// </summary>
    public float deltaMove;

    private float maxTimeOfTap = 0.16f;
    public float fastSpeed = -0.25f;
    private float timeOfFirstTap;
    private bool firstTap;
    private bool isFalling;

    public int colorType;
    public int type;

    public bool isSpreadable;

    private Game game;
    public Animator animator;
    public TextMesh textMesh;
    private Light galo;
    private Renderer cube;

    public bool isSplashing;
    public bool isSplashingAfterBegin;

    public bool WillSplash;
    public bool isAtifitual;

    public AudioClip SplashSound;
    public AudioSource AudioSource;

    public bool supidCheater;

    private Tutorial tutorial;
    private NextBlock nextBlock;

    public Color GenerateRandomColor()
    {
        // Random.Range with ints excludes the upper bound, so colorIndex is 1 or 2 and the white
        // default is never returned; colorType is set as a side effect.
        int colorIndex = Random.Range(1, 3);

        Color brush = Color.white;

        switch (colorIndex)
        {
            case 1:
                colorType = 1;
                brush = game.BiColor.dColor.firstColor;
                break;
            case 2:
                colorType = 2;
                brush = game.BiColor.dColor.secondColor;
                break;
        }
        return brush;
    }

    void Start ()
    {
        ++countOfStarted;

        nextBlock = FindObjectOfType<NextBlock>();

        // Init must run before the lines below, which use game, tutorial and the text mesh it
        // looks up.
        Init();

        if (Pause.pause)
        {
            Pause.pause = false;
        }

        // Only a block whose start position is exactly y 10 is marked spreadable.
        if (transform.position.y == 10f)
        {
            isSpreadable = true;
        }

        // During the tutorial the preview is hidden and blocks are fixed: stage 0 gives a 2 in the
        // first color, then a 2 in the second color while countOfSpreads is at most 2, then a 1 in
        // the second color.
        if (tutorial.enabled)
        {
            nextBlock.setInvisible();

            if (tutorial.stage == 0)
            {
                colorType = 1;
                type = 2;
                textMesh.text = type.ToString();
                SetColor(game.BiColor.dColor.firstColor);
            }
            else if (game.countOfSpreads <= 2)
            {
                colorType = 2;
                type = 2;
                textMesh.text = type.ToString();
                SetColor(game.BiColor.dColor.secondColor);
            }
            else
            {
                colorType = 2;
                type = 1;
                textMesh.text = type.ToString();
                SetColor(game.BiColor.dColor.secondColor);
            }
        }
        else
        {
            if (!nextBlock.isVisible)
            {
                nextBlock.setVisible();
            }

            // The first spawn of a run, or the first after the tutorial, draws a type from 1 to 5
            // because Range excludes 6; later spawns copy the preview. Either way the preview is
            // refilled for the next block.
            if (game.countOfSpreads == 1  || tutorial.justEnded)
            {
                type = Random.Range(1, 6);
                textMesh.text = type.ToString();
                SetColor(GenerateRandomColor());
                nextBlock.generateTypeAndColor();
            }
            else
            { 
                textMesh.text = nextBlock.type.ToString();
                type = nextBlock.type;
                colorType = nextBlock.colorType;
                SetColor(nextBlock.color);
                nextBlock.generateTypeAndColor();
            }
        }
        game.CheckIfWillSplash(this);
	}

    public void Init()
    {
        game = FindObjectOfType<Game>();
        AudioSource = GetComponent<AudioSource>();
        deltaMove = game.deltaMove;
        galo = gameObject.GetComponent<Light>();
        cube = gameObject.transform.GetChild(0).GetComponent<Renderer>();
        textMesh = gameObject.GetComponent<TextMesh>();
        animator = gameObject.GetComponent<Animator>();
        tutorial = FindObjectOfType<Tutorial>();
    }

    public void SetColor(Color color)
    {
        galo.color = color;
        cube.material.SetColor("_Color", color);
    }

    void Update()
    {
        // Both input and falling happen in CheckUserInput, so a paused block neither moves nor
        // falls.
        if (!Pause.pause)
        {
            CheckUserInput();
        }
        // Mute follows the saved sound setting every frame, so toggling it in DataHolder takes
        // effect on live blocks at once.
        if (DataHolder.holder.IsSoundTurn)
        {
            AudioSource.mute = false;
        }
        else
        {
            AudioSource.mute = true;
        }
    }

    void LateUpdate()
    {
    }

    public void CheckUserInput()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            FindObjectOfType<Pause>().pushPause();
        }

        // Keyboard moves try the shift first and undo it if any child would be outside the grid or
        // on another block; on success Game's grid and splash check are refreshed.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            transform.position += new Vector3(1, 0, 0);

            if (CheckIsValidPosition())
            {
                game.UpdateGrid(this);
                game.CheckIfWillSplash(this);
            }
            else
            {
                transform.position += new Vector3(-1, 0, 0);
            }
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            transform.position += new Vector3(-1, 0, 0);

            if (CheckIsValidPosition())
            {
                game.UpdateGrid(this);
                game.CheckIfWillSplash(this);
            }
            else
            {
                transform.position += new Vector3(1, 0, 0);
            }
        }

        if(Input.touches.Length > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                // Start time of a touch, used below to tell a quick tap from a hold.
                timeOfFirstTap = Time.time;
            }
        }

        if ((Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Stationary) || (Input.GetMouseButtonDown(0) && !isFalling))
        {
            // Only a contact older than maxTimeOfTap (0.16 s) speeds the block to fastSpeed; in
            // tutorial stage 0 speeding up is blocked.
            if (Time.time - timeOfFirstTap > maxTimeOfTap)
            {
                if (tutorial.enabled)
                {
                    if (tutorial.stage != 0)
                    {
                        game.CheckIfWillSplash(this);

                        deltaMove = fastSpeed;
                    }
                }
                else
                {
                    game.CheckIfWillSplash(this);

                    deltaMove = fastSpeed;
                }
            }
        }

        // Lifting or cancelling the touch restores Game's normal speed.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
        {
            deltaMove = game.deltaMove;
        }
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Canceled)
        {
            deltaMove = game.deltaMove;
        }

        // With the default fallCoificent 10000 and fallSpeed 0.000001, the step runs once
        // Time.time has moved by 1e-10 s since the last step, so in practice every frame.
        if (Time.time * fallCoificent - fall >= fallSpeed)
        {
            transform.position += new Vector3(0, deltaMove, 0);

            if (!isSplashing)
            {
                Touch[] touches = Input.touches;

                if (touches.Length == 1)
                {
                    if (touches[0].phase == TouchPhase.Began || touches[0].phase == TouchPhase.Stationary || touches[0].phase == TouchPhase.Moved)
                    {
                        if (!isFalling)
                        {
                            // Screen.width and Screen.height are ints, so these divisions
                            // truncate. For a width of 1200, leftOffset is 100 and columnWidth
                            // 220; a touch x of 650 gives 550 / 220 - 0.15 = 2.35, rounded to
                            // column 2.
                            float leftOffset = Screen.width / 12;
                            float columnWidth = (Screen.width - leftOffset) / 5f;
                            float rowHeight = Screen.height / 10;

                            Vector2 touchPosition = game.Round(touches[0].position);

                            float column = Mathf.Round((touchPosition.x - leftOffset) / columnWidth - 0.15f);

                            // At the right edge, x 1200 gives 4.85, rounded to 5, which is pulled
                            // back to the last column 4.
                            if (column == 5f)
                            {
                                column = 4f;
                            }

                            if (game.IsMoveAcceptable(column, transform.position.y) && CheckIsValidPosition())
                            {
                                // Touches above 9.2 row heights, near the top of the screen, do
                                // not move the block.
                                if (touches[0].position.y / rowHeight < 9.2 && !isSplashing)
                                {
                                    transform.position = new Vector3(column, transform.position.y, transform.position.z);
                                    game.CheckIfWillSplash(this);
                                }
                            }
                        }
                    }
                }
            }

            // The block has already moved down; if that spot is valid Game records it, otherwise
            // the block has landed.
            if (CheckIsValidPosition())
            {
                game.UpdateGrid(this);
            }
            else
            {
                Block blockToStandOn = game.GetBlockAtGridPosition(game.Round(transform.position));
                // It lands one unit above the block found at its rounded position, or at y 1.50001
                // when that cell is empty, each with a 0.00001 upward offset.
                transform.position = (blockToStandOn == null ? new Vector3(transform.position.x, 1.50001f, 0f): new Vector3(transform.position.x, blockToStandOn.transform.position.y + 1.00001f, 0f));

                galo.enabled = false;

                game.DeleteRow(this);

                deltaMove = game.startSpeed;

                // Disabling the component stops Update, so the landed block no longer reads input
                // or falls.
                enabled = false;

                isFalling = false;

                // A block that was splashing when it landed is passed to DeleteRow a second time.
                if (isSplashing)
                {
                    isSplashing = false;
                    game.DeleteRow(this);
                }

                // countOfStarted counts every Block started, so a full collection runs on every
                // tenth spawned block that lands.
                if (countOfStarted % 10 == 0)
                {
                    System.GC.Collect();
                }
            }

            fall = Time.time * fallCoificent;
        }
    }

    /// <summary>
    /// A position is valid when every child transform, rounded by Game, is inside the grid and
    /// either empty or held by this block itself; a block with no children is always valid.
    /// </summary>
    private bool CheckIsValidPosition()
    {
        foreach (Transform child in transform)
        {
            Vector2 v = game.Round(child.position);

            if (!game.CheckInsideGrid(v))
            {
                return false;
            }
            if (game.GetBlockAtGridPosition(v) != null && game.GetBlockAtGridPosition(v).transform != transform)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Checks the cell three steps ahead with the same grid and occupancy rules; with deltaMove
    /// -0.25 that is 0.75 below.
    /// </summary>
    private bool CheckIsValidFuturePosition()
    {
        Vector2 v = game.Round(transform.position + new Vector3(0, deltaMove * 3, 0));

        if (!game.CheckInsideGrid(v))
        {
            return false;
        }
        if (game.GetBlockAtGridPosition(v) != null && game.GetBlockAtGridPosition(v).transform != transform)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Turns the glow on at half intensity, plays spl and destroys the object 0.1 s later.
    /// </summary>
    public void DestroyWithAnimation()
    {
        isSpreadable = false;

        galo.enabled = true;
        galo.intensity = 0.5f;
        animator.Play("spl");
        Destroy(gameObject, 0.1f);
    }

    /// <summary>
    /// Raises this block's number by one, reporting a full achievement only when it becomes exactly
    /// 6, 10 or 20, then animates and refreshes the label 0.07 s later through RefreshTextMesh.
    /// </summary>
    public void SplashWithBottom()
    {

        playSplashSound();

        isSpreadable = false;

        galo.enabled = true;

        type += 1;



        if (type == 6)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_REACH_6", 100.0, (bool success) => {
            });
        }
        else if (type == 10)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_REACH_10", 100.0, (bool success) => {
            });
        }
        else if (type == 20)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_REACH_20", 100.0, (bool success) => {
            });
        }

        animator.Play("down_block");
        StartCoroutine(RefreshTextMesh());
    }

    /// <summary>
    /// Same steps as DestroyWithAnimation but with the splash clip and a 0.15 s delay.
    /// </summary>
    public void SplashAndDie()
    {
        isSpreadable = false;

        galo.enabled = true;
        galo.intensity = 0.5f;
        animator.Play("splash");
        Destroy(gameObject, 0.15f);
    }

    public IEnumerator RefreshTextMesh()
    {
        // After the delay the new type is shown, the glow and splash flags are cleared, and Game
        // rechecks this block with its new number.
        yield return new WaitForSeconds(0.07f);
            {
                textMesh.text = type.ToString();
                galo.enabled = false;
                isSpreadable = false;
                WillSplash = false;
                game.CheckIfWillSplash(this);

            if (tutorial.enabled && tutorial.stage == 1)
            {
                game.TutorLevel = 1;
            }
        }
    }
}
