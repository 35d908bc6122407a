/*
 * Runs a falling-block puzzle. A static grid holds a reference to the Block in each cell, and the
 * game keeps score and moves the tutorial through its steps. Every frame, Update handles the
 * Android back key, shows or hides the score labels and fades the start label. It then wakes
 * blocks hanging over empty cells and, once nothing is moving or splashing, either spawns a block
 * at row 10 or schedules GameOver when the top row is full. The public methods let blocks write
 * themselves into the grid, test moves, merge with a same-type block below and clear matching
 * rows, sharing score, countOfSpreads and the tutorial flags.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
using AppodealAds.Unity.Api;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.Analytics;
using System.Collections.Generic;
public class Game : MonoBehaviour
{
	public static int gridWidth = 5;
	public static int gridHeight = 11;
	/// <summary>
	/// Static, so every Game instance reads and writes the same array. Scans cover rows 0 to
	/// gridHeight-1, and UpdateGrid never writes a piece at or above gridHeight.
	/// </summary>
	public static Block[ , ] grid = new Block[gridWidth , gridHeight+1];
	public int score;
	public TextMesh scoreLabel;
	public Text MenuScoreLabel;
	public Text MenuMaxScoreLabel;
	public float deltaMove;
	public float startSpeed = -0.05f;
	public RandomBiColor BiColor;
	public SpriteRenderer starLabel;
	public AudioClip DestroyRawSound;
	public AudioSource AudioSource;
	public AudioSource MainAudioThemeSource;
	public GameObject startLabel;
	public SpriteRenderer startLabelSpriteRenderer;
	public Color startLabelColor;

	private bool ifStartLabelFadedIn = false;
	private bool ifStartLabelFadedOut = false;

	private bool isStartLabelFadesIn = false;
	private bool isStartLabelFadesOut = false;

	/// <summary>
	/// Starts at -1 before any milestone. Each milestone reached in UpdateScoreLabel raises it by
	/// one, so each is reported and announced at most once per Game instance.
	/// </summary>
	private int winLevel = -1;

	/// <summary>
	/// Counts spawned blocks. SpawnNextBlock raises it after instantiating, so a value of 1 means
	/// exactly one block has been spawned so far.
	/// </summary>
	public int countOfSpreads =0 ; 
	public Tutorial Tutorial;

	public SpriteRenderer star;

	public int TutorLevel = 0;

	/// <summary>
	/// Reference time for the start label: it begins fading in 1.7 s after this value and fading
	/// out at 5 s.
	/// </summary>
	public float tutorialTime;

	public bool wasLongTap = false;

	/// <summary>
	/// Set before GameOver is scheduled, so later idle frames don't schedule it again.
	/// </summary>
	public bool isGamedOvered = false;
	void playDestroyRawSound(){
		AudioSource.PlayOneShot (DestroyRawSound);
	}
	void Start ()
	{
		Analytics.CustomEvent ("GamePlay");
		PlayGamesPlatform.Activate ();
		string appKey = "YOUR_APPODEAL_APP_KEY";
		Appodeal.disableLocationPermissionCheck();
		Appodeal.setLogging(true);
		Appodeal.initialize(appKey, 128);

		string lang = LanguageManager.Instance.GetSystemLanguageEnglishName();

		Tutorial = FindObjectOfType<Tutorial>();
		if( DataHolder.holder.IsFirstTime ){
			Tutorial.enabled = true;
		}
		star = GameObject.Find("Star").GetComponent<SpriteRenderer>();

		startLabel = GameObject.Find("StartLabel");
		startLabelSpriteRenderer = startLabel.GetComponent<SpriteRenderer>();
		startLabelColor = startLabelSpriteRenderer.color;

		// Alpha is zeroed here so that the fade in Update raises it from fully transparent.
		startLabelSpriteRenderer.color = new Color (startLabelColor.r, startLabelColor.g, startLabelColor.b, 0);


		// Only the exact English name "Russian" selects ru. Every other system language falls back
		// to en and the English start sprite.
		if(lang == "Russian")
		{
			LanguageManager.Instance.ChangeLanguage("ru");
			startLabel.GetComponent<SpriteRenderer>().sprite = GameObject.Find("StartLabelRus").GetComponent<SpriteRenderer>().sprite;
		}
		else
		{
			LanguageManager.Instance.ChangeLanguage("en");
			startLabel.GetComponent<SpriteRenderer>().sprite = GameObject.Find("StartLabelEng").GetComponent<SpriteRenderer>().sprite;
		}
		AudioSource = GetComponent<AudioSource>();
		MainAudioThemeSource = GameObject.Find("AudioMain").GetComponent<AudioSource>();
		scoreLabel = gameObject.transform.GetChild(7).GetComponent<TextMesh>();
		starLabel = gameObject.transform.GetChild(9).GetComponent<SpriteRenderer>();
		UpdateScoreLabel ();
		deltaMove = startSpeed;
		SpawnNextBlock ();

		if(DataHolder.holder.IsTutorialPassed == false || tutotialForciblyEnabled == true)
		{
			Tutorial.enabled = false;
			Tutorial.StartTutorial();	
		}	
		else 
			{
			Tutorial.enabled = false;
		}
		BiColor = new RandomBiColor(Tutorial.enabled);
	}

	void OnDestroy(){
		// Block.countOfStarted is static and survives a scene reload, so it is reset here to stop the
		// next game starting with a stale value.
		Block.countOfStarted = 0;

	}

	/// <summary>
	/// Builds a fixed layout through makeNewTestBlock, which stores each block two grid rows above
	/// its y. Grid rows 2 and 3 fill columns 0 to 3 with types 7 and 8. Rows 4 and 5 fill only the
	/// even columns 0 and 2, and the column-2 blocks get deltaMove 0.5. The last column gets three
	/// single blocks in rows 2 to 4.
	/// </summary>
	public void GenerateBegining(){
		for (int i = 0; i < 4; i++) {

					for (int j = 0; j < gridWidth-1; j++) {
						if(i == 0){
							Block newBlock = makeNewTestBlock(j,i);
							newBlock.colorType = 2;
							newBlock.type = 7;
						}
						if(i == 1){
							Block newBlock = makeNewTestBlock(j,i);
							newBlock.colorType = 1;
							newBlock.type = 8;
						}
						if((i == 2) && (j % 2 == 0)){
							Block newBlock = makeNewTestBlock(j,i);
							newBlock.colorType = 2;
							newBlock.type = 7;
							if(j == 2){
								newBlock.deltaMove  = 0.5f;
							}
						}
						if((i == 3) && (j % 2 == 0)){
							Block newBlock = makeNewTestBlock(j,i);
							newBlock.colorType = 1;
							newBlock.type = 8;
							if(j == 2){
								newBlock.deltaMove  = 0.5f;
							}
						}
					}
		}

		Block newBlock1 = makeNewTestBlock(gridWidth - 1, 0);
		newBlock1.colorType = 1;
		newBlock1.type = 3;

		Block newBlock2 = makeNewTestBlock(gridWidth - 1, 1);
		newBlock2.colorType = 2;
		newBlock2.type = 2;

		Block newBlock3 = makeNewTestBlock(gridWidth - 1, 2);
		newBlock3.colorType = 1;
		newBlock3.type = 1;
	} 

	public Block makeNewTestBlock(int x, int y){
		// The world y is y + 1.5 while the grid index is y + 2. For example, y = 0 is placed at
		// 1.5 and stored in row 2, and Round(1.5) also gives 2.
		Block result = (Block)Instantiate(Resources.Load(GetBlockResource (), typeof(Block)), new Vector2(x,  y + 1.5f), Quaternion.identity);
		result.isAtifitual = true;
		// Disabled and not spreadable, so the block stays put until CheckCollisions or a row clear
		// re-enables it. Init runs only after these flags and the grid slot are set.
		result.enabled = false;
		result.isSpreadable = false;
		grid[x,y + 2] = result;
		result.Init();
		return result;
	}

	public void UpdateScoreLabel(){
		scoreLabel.text = score.ToString();


		MenuMaxScoreLabel.text = LanguageManager.Instance.GetTextValue("BestScore") + " " + DataHolder.holder.MaxScore.ToString();
		MenuScoreLabel.text = LanguageManager.Instance.GetTextValue("Score") + " " + score.ToString();

		// The 300 check is a separate if, and the rest form one else-if chain. One call can
		// therefore pass at most two milestones: a score of 1200 from level -1 reports 300 and
		// 1000, and 3000 waits for a later call.
		if (score >= 300 && winLevel == -1) {
			++winLevel;
			Social.ReportProgress("CgkIpImas4MQEAIQAQ", 100, (bool success) => {
			});
			FindObjectOfType<Pause>().win("300");
		}
		if ( score >= 1000 && winLevel == 0){
			++winLevel;
			Social.ReportProgress("CgkIpImas4MQEAIQAg", 100, (bool success) => {
			});
			FindObjectOfType<Pause>().win("1000");
		}else if ( score >= 3000 &&winLevel == 1){
			++winLevel;
			Social.ReportProgress("CgkIpImas4MQEAIQAw", 100, (bool success) => {
			});
			FindObjectOfType<Pause>().win("3000");
		}else if ( score >= 5000  &&winLevel == 2){
			++winLevel;
			Social.ReportProgress("CgkIpImas4MQEAIQBA", 100, (bool success) => {
			});
			FindObjectOfType<Pause>().win("5000");
		}else if ( score >= 10000 && winLevel == 3){
			++winLevel;
			Social.ReportProgress("CgkIpImas4MQEAIQBQ", 100, (bool success) => {
			});
			FindObjectOfType<Pause>().win("10000");
		}
	}

	public void UpdateGrid(Block block){

		// Clears every cell holding this block first, so cells it has left don't keep a stale
		// reference.
		for (int y = 0; y < gridHeight; y++)
		{
			for (int x = 0; x < gridWidth; x++)
			{
				if (grid[x, y] != null)
				{
					if (grid[x, y] == block)
					{
						grid[x, y] = null;
					}
				}
			}
		}

		foreach (Transform piece in block.transform)
		{
			Vector2 pos = Round(piece.position);
		
			// Pieces at or above gridHeight are still falling in from the top and are not stored.
			if (pos.y < gridHeight)
			{
				grid[(int)pos.x, (int)pos.y] = block;
			}
			// Fires once, when a piece reaches row 6 while only the first spawned block exists.
			// wasLongTap blocks any repeat.
			if(countOfSpreads == 1 && Tutorial.enabled && pos.y == 6 && !wasLongTap){
				Tutorial.StartFourthTutorial();
				wasLongTap = true;
			}
		}
	}

	/// <summary>
	/// Returns null above the top row. Callers must keep x within 0..gridWidth-1 and y
	/// non-negative, because neither is checked.
	/// </summary>
	public Block GetBlockAtGridPosition(Vector2 pos)
	{
		if (pos.y > gridHeight - 1)
		{
			return null;
		}
		else
		{
			return grid[(int)pos.x, (int)pos.y];
		}
	}

	public void SplashBlocks(Block block){

		Vector2 v = Round (block.transform.position);
		int x = (int)v.x;
		int y = (int)v.y;

		// Merges only with the block directly below, and only when its type matches. The lower
		// block is destroyed and cleared, and this block is re-enabled so it keeps moving. Outside
		// the tutorial the score gains type * 2, so type 3 adds 6.
		if (y >= 1) {
			if (grid [x, y - 1] != null) {
				if (block.type == grid [x, y - 1].type) {
					block.isSplashing = true;
					grid [x, y - 1].isSplashing = true;
					grid [x, y - 1].SplashAndDie ();
					grid [x, y - 1] = null;
					block.enabled = true;
				if(!Tutorial.enabled){
					score += block.type * 2;
					UpdateScoreLabel();
				}
				block.SplashWithBottom();
				}
			}
		}
	}


	/// <summary>
	/// Retries recursively until the random column has an empty top-row cell. It returns a float so
	/// the result can feed straight into the spawn Vector2.
	/// </summary>
	public float generateRandomPosition ()
	{
		int pos = UnityEngine.Random.Range (0, gridWidth);
		if (grid[pos, gridHeight - 1] != null)
		{
			return generateRandomPosition();
		}
		return pos;
	}

	public void SpawnNextBlock ()
	{	
		// Speed drops by 0.01 per 600 points: 1500 gives -0.07, and anything from 3000 up gives
		// -0.1. A negative score also falls to the else branch, giving -0.1.
		if (score >= 0 && score < 600) {
			deltaMove = -0.05f;
		} else if (score >= 600 && score < 1200) {
			deltaMove = -0.06f;
		} else if (score >= 1200 && score < 1800) {
			deltaMove = -0.07f;
		} else if (score >= 1800 && score < 2400) {
			deltaMove = -0.08f;
		} else if (score >= 2400 && score < 3000) {
			deltaMove = -0.09f;
		} else {
			deltaMove = -0.1f;	
		}

		if(countOfSpreads == 1 && Tutorial.enabled){
			Tutorial.StartSecondTutorial();
		}
		if(Tutorial.enabled == true && TutorLevel == 1){
			Tutorial.StartThirdTutorial();
		}
		// During the tutorial the first block goes to column 2. The second goes to the first
		// column with a block in grid row 2, and stays at 0 if there is none. Later blocks are
		// random.
		float column = 0;
		if(Tutorial.enabled){
			if(countOfSpreads == 0){
				column = 2;
			}else if(countOfSpreads == 1){
				for(int i=0;i<gridWidth;i++){
					if(grid[i,2] != null){
						column = i;
						break;
					}
				}
			}else{
				column = generateRandomPosition();
			}
		}else{
			column = generateRandomPosition();
		}
		// Spawns at y 10, which is the top grid row (gridHeight - 1).
		Instantiate(Resources.Load(GetBlockResource(), typeof(Block)), new Vector2(column, 10), Quaternion.identity);
		countOfSpreads++;
	}

	/// <summary>
	/// A row counts only when every cell is filled and either all types or all colorTypes match. A
	/// block that is splashing or flagged WillSplash in any cell fails both tests. For example,
	/// five blocks of colorType 1 with mixed types return true.
	/// </summary>
	public bool IsFullRawAt(int y)
	{
		int type = 0, colorType = 0;
		bool isEqualType = true,isEqualColorType = true;
			   for (int x = 0; x < gridWidth; x++){
						if (grid[x , y] == null){
							return false;
						}
				}
		   
				for (int x = 0; x < gridWidth; x++){
					if (x == 0){
						if (grid [x, y] != null) {
							type = grid [x, y].type;
							if (grid [x, y].isSplashing == true || grid [x, y].WillSplash == true) {
								isEqualType = false;
								break;
							}
						}
					}
					else
						if (type != (grid[x , y].type) || grid [x, y].isSplashing == true || grid [x, y].WillSplash == true) {
							isEqualType = false;
							break;
						}
				}

				for (int x = 0; x < gridWidth; x++){
					if (x == 0){
						if (grid [x, y] != null) {
							colorType = grid [x, y].colorType;
						}
						if (grid [x, y].isSplashing == true || grid [x, y].WillSplash == true) {
							isEqualColorType = false;
							break;
						}
					}
					else
						if (colorType != (grid[x , y].colorType) || grid [x, y].isSplashing == true || grid [x, y].WillSplash == true) {
						isEqualColorType = false;
							break;
						}
				}
		return (isEqualColorType || isEqualType);
	}

	/// <summary>
	/// x is truncated and y rounded before lookup. Only the lower x bound is checked, so x must
	/// stay below gridWidth.
	/// </summary>
	public bool IsMoveAcceptable(float x, float y)
	{
		if (x <= -1)
		{
			return false;
		}
		return grid[(int)x, (int)Mathf.Round(y)] == null;
	}

	/// <summary>
	/// A row whose types all match doubles its sum, e.g. five type-2 blocks give 10 * 2 = 20.
	/// </summary>
	public void DeleteBlockAt(int y)
	{
		int rowScore = 0;
		// Relies on IsFullRawAt having confirmed that every cell in row y is filled.
		int firstType = grid [0, y].type;
		bool isEqual = true;
		for (int x = 0; x < gridWidth; x++)
		{
			if(grid[x,y].type != firstType){
				isEqual = false;
			}
			rowScore += grid[x,y].type;
			grid[x, y].isSpreadable = false;
			grid [x, y].DestroyWithAnimation (); 
			grid[x, y] = null;
		}
		if (isEqual == true) {
			Social.ReportProgress("CgkIpImas4MQEAIQDA", 100, (bool success) => {
			});
			rowScore *= 2;
		}
		// Rows cleared during the tutorial score nothing.
		if(!Tutorial.enabled){
			score += rowScore;
			UpdateScoreLabel();
		}
	}

	public void CheckIfWillSplash(Block block){
		Vector2 v = Round (block.transform.position);
		int x = (int)v.x;
		int y = (int)v.y;
		// Walks down from the row below and stops at the first occupied cell, whose type alone
		// decides WillSplash. An empty column below gives false. At y = 0 the loop never runs and
		// the flag is left unchanged.
		for (int i = y - 1; i >= 0; i--)
		{	

			if(grid[x,i] != null){
				if(grid[x,i].type == block.type){
					block.WillSplash = true;
				} else {
					block.WillSplash = false;
				}
				break;
			}
			if(i == 0){
				block.WillSplash = false;
			}
		}
	}

	/// <summary>
	/// Nothing moves in the array here. Each block is flagged splashing and re-enabled so its own
	/// per-frame logic carries it down.
	/// </summary>
	public void MoveRowDown(int y){
		for (int x = 0; x < gridWidth; x++)
		{
			if (grid[x, y] != null)
			{	
				grid[x,y].isSplashing = true;
				grid[x,y].enabled = true;
			}
		}
	}

	public void MoveAllRowsDown(int y){
		for (int i = y; i < gridHeight; i++){
			MoveRowDown(i);
		}

	}

	public void DeleteRow(Block block)
	{
		SplashBlocks(block);
		// Scans rows upward. After a row is cleared, every row above is released and y--
		// re-examines the same index.
		for (int y = 0; y < gridHeight; y++)
		{
			if (IsFullRawAt(y))
			{
				playDestroyRawSound();
				DeleteBlockAt(y);
				MoveAllRowsDown(y + 1);
				y--;
				if(Tutorial.stage == 2)
				{
					TutorLevel = 2;
				}
			}
		}
	}

    public string GetBlockResource()
    {      
		return "Prefabs/Block";
    }

	public bool IfExistsSpreadableBlock(Block block)
	{
		Block[] allBlocks = FindObjectsOfType<Block>();
		bool result = false;
		for (int i = 0; i < allBlocks.Length; i++)
		{
			// && binds tighter than ||, so a splashing block counts even when disabled. A null
			// argument excludes nothing.
			if(allBlocks[i].isSpreadable == true && allBlocks[i].enabled == true || allBlocks[i].isSplashing == true){
				if(allBlocks[i] != block){
					result = true;
					break;
				}
			}
		}
		return result;
	}
	public bool IfExistsSpreadableBlock(){
		return IfExistsSpreadableBlock(null);
	}

	public bool isLastRowFull(){
		for (int i = 0; i < gridWidth; i++){
			if(grid[i,gridHeight - 1] == null){
				return false;
			}
		}
		return true;
	}

	void Update ()	{
		if(Application.platform == RuntimePlatform.Android){
			if(Input.GetKeyDown(KeyCode.Escape)){
				Pause pauseMenu = GameObject.FindObjectOfType<Pause>();
				// While the pause menu is open, the back key cannot resume during tutorial stages
				// 0 and 3.
				if(pauseMenu.menu.enabled){
					if(Tutorial.stage == 0 || Tutorial.stage == 3){}
						else
							pauseMenu.pushResume();
				}else{
					pauseMenu.pushPause();
				}
			}
		}

		if (Tutorial.enabled) {
			scoreLabel.text = string.Empty;
			MenuMaxScoreLabel.enabled = false;
			MenuScoreLabel.enabled = false;
			star.enabled = false;
		} else {
			UpdateScoreLabel ();
			star.enabled = true;
			MenuMaxScoreLabel.enabled = true;
			MenuScoreLabel.enabled = true;
		}

		AudioSource.mute = !DataHolder.holder.IsSoundTurn;
		MainAudioThemeSource.mute = !DataHolder.holder.IsMusicTurn;

		if(!Tutorial.enabled){
				// Each flag pair lets its fade start only once. Alpha moves by Time.deltaTime per
				// frame, so a full fade takes about one second.
				if(Time.timeSinceLevelLoad - tutorialTime >= 5 && ifStartLabelFadedOut == false){
					ifStartLabelFadedOut = true;
					isStartLabelFadesOut = true;
				}

				if(Time.timeSinceLevelLoad - tutorialTime >= 1.7 && ifStartLabelFadedIn == false){
					ifStartLabelFadedIn = true;
					isStartLabelFadesIn = true;
				}
		}

		if(isStartLabelFadesIn == true){
			startLabelSpriteRenderer.color = new Color (startLabelSpriteRenderer.color.r, startLabelSpriteRenderer.color.g, startLabelSpriteRenderer.color.b, startLabelSpriteRenderer.color.a + Time.deltaTime);

			if( startLabelSpriteRenderer.color.a >= 1)
			{
				isStartLabelFadesIn = false;
			}
		}

		if(isStartLabelFadesOut == true){
			startLabelSpriteRenderer.color = new Color (startLabelSpriteRenderer.color.r, startLabelSpriteRenderer.color.g, startLabelSpriteRenderer.color.b, startLabelSpriteRenderer.color.a - Time.deltaTime);
			
			if( startLabelSpriteRenderer.color.a <= 0)
			{
				isStartLabelFadesOut = false;
			}
		}

		// Runs first so that blocks over new gaps are re-enabled and count as moving before the
		// idle check below.
		CheckCollisions();
		if(IfExistsSpreadableBlock()){

		} else {
			// While Block.countOfStarted is zero, neither spawning nor game over happens.
			// OnDestroy resets it to zero.
			if(Block.countOfStarted != 0){
				if (isLastRowFull ()) {
					if(!isGamedOvered){
						isGamedOvered = true;
						// GameOver runs 0.4 s later through Invoke.
						Invoke("GameOver",0.4f);
					}
				} else {
					SpawnNextBlock ();
				}
			}
		}
	}

	void OnApplicationPause(bool pauseStatus){
		// Backgrounding the app opens the pause menu only during normal play, not in the tutorial
		// or after game over.
		if(!Tutorial.enabled &&  !isGamedOvered){
			var pauseMenu = GameObject.FindObjectOfType<Pause>();
			pauseMenu.pushPause();
		}			
	}

	public void GameOver(){
		// setScore's return value is passed on to the pause menu as the new-best flag.
		bool isMaxResult = DataHolder.holder.setScore (this.score);
		DataHolder.holder.IsPlayed = true;
		DataHolder.holder.IncCountOfPlay ();
		
		if(DataHolder.holder.countOfPlay >= 100){
			Social.ReportProgress("CgkIpImas4MQEAIQCw", 100, (bool success) => {});
		}

		Analytics.CustomEvent("GameOver", new Dictionary<string, object>
		{
			{ "score", score }
		});

		Social.ReportScore (score, "CgkIpImas4MQEAIQBg", (bool success) => {
		});
		
		// A Unity ad is shown when ready, and Appodeal only as the fallback. The WatchedUnityAds
		// event is logged after the check in every case.
		if (Advertisement.IsReady()) {
			Advertisement.Show();
		} else if (Appodeal.isLoaded(128)) {
			Appodeal.show(128);
		}
		Analytics.CustomEvent("WatchedUnityAds");

		DataHolder.holder.SetFirstTime();
		FindObjectOfType<Pause> ().GameOver (isMaxResult, score);
	}

	public bool tutotialForciblyEnabled = false;
	public bool CheckInsideGrid(Vector2 pos){
		// x is truncated before the column check, and y must be strictly above 1.
		return (int)pos.x >= 0 && (int)pos.x < gridWidth && pos.y > 1;
	}

	public void CheckCollisions(){
		// Row 2 acts as the floor and is skipped. Any disabled block above it with an empty cell
		// beneath is flagged splashing and re-enabled so it falls.
		for(int i = 2; i < gridHeight; i++){
			for(int j = 0 ; j < gridWidth; j++){
				if(grid[j,i] != null){
					if(i == 2){

						continue;
					}
					if(grid[j,i-1] == null){
						if(grid[j,i].enabled == false){
							grid[j,i].isSplashing = true;
							grid[j,i].enabled = true;
						}
					}
				}
			}
		}
	}

   public Vector2 Round(Vector2 pos)
	{
		// Mathf.Round sends halves to the even integer, so 2.5 gives 2 and 3.5 gives 4.
		return new Vector2((int)Mathf.Round(pos.x), (int)Mathf.Round(pos.y));
	}



}

//600+ -0.06
//1200+ -0.07
//1800+ -0.08
//2400+ -0.09
//3000+ -0.1
