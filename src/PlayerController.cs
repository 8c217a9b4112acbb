/*
 * Runs one batting innings. The first tap starts a bowling cycle that spawns a ball at x 9.5 every
 * 3.5 s. Each later tap either picks a six, three or two hit, if the ball's x lies in the bands
 * set by its random Ball_Number, or counts as a miss. When a hit ball reaches x -4.015, HitBall
 * launches a batted ball with a force taken from the matching table. The public UpdateScore adds
 * runs and wickets, decides win, tie or loss against GameManager's target, refreshes the texts,
 * digit board and fireworks, and schedules the result scene. The bool flags, GameManager._obj and
 * Invoke timers carry the state between frames.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {
	/// <summary>
	/// Set to the running instance in Awake, so other scripts reach this controller through it.
	/// </summary>
	public static PlayerController _obj;
	private Animator animator;
	public GameObject ScoreBoard;
	public GameObject[] ballObject_Bowl;
	private GameObject ballInstance_Bowl;
	public GameObject ballObject_Bat;
	private GameObject gameBg;
	public GameObject scoreText ;
	public GameObject bestScoreText ;
	public GameObject wicketsLeftText ;
	public GameObject pauseScreen ;
	public GameObject SoundHandler ;
	public GameObject RunsText ;
	public GameObject SlideBanner;
	public GameObject tapToplay;
	public GameObject[] Fireworks;


	private GameObject fireworksContainer;
	private bool b_GameResumed = true ;
	private bool b_GamePause = false;
	/*****************Score board and animations variablies*******************/
	private bool b_CanPlayShot = true ; 

	/// <summary>
	/// True from a tap inside the hit bands until the ball reaches the contact x, so Update knows a
	/// swing is pending.
	/// </summary>
	private bool b_ShotPlayed = false ;
	
	private bool b_IsGameOver = false ;
	public float Ball_Pitch_Time;
	private bool b_isHighScoreshowed = false;
	public GameObject Runs_container_new;
	
	/// <summary>
	/// Time.time when the current ball was spawned. A tap subtracts it to get Ball_Hit_Time.
	/// </summary>
	private float Ball_Throw_Time;
	
	private float Ball_Hit_Time;
	
	public float Ball_Hit_Lower_Bound;
	public float Ball_Hit_Upper_Bound;
	/// <summary>
	/// Picked in 1..5 by ThrowBall, because Random.Range with int bounds excludes the upper bound.
	/// It selects the band set in SetUpperAndLowerBound.
	/// </summary>
	public int Ball_Number ;
	
	private float Ball_Distance;
	
	private int GAME_SCORE;
	private int WICKETS_FALLEN;
	
	private Vector2 perfectHitTime;

	/// <summary>
	/// When true, Update and ThrowBall return at once.
	/// </summary>
	bool b_isPopUp = false ;
	
	private bool b_HitAnimPlayed =false ;
	private bool b_IsBallAppered =false;
	
	

	/// <summary>
	/// Set to -1 on each valid tap. The swing animation starts once the ball's x falls to this
	/// value.
	/// </summary>
	private float ShotRange;
	/******/
	
	/******animations and Score counters **/
	public int SIX_COUNT;
	public int FOUR_COUNT;
	public int TOTAL_SIX_COUNT;
	public int TOTAL_FOUR_COUNT;
	private GameObject SixAnim;
	private GameObject FourAnim;
	/**************************/
	
	/**** Bal hitting directions*******/
	private int[] sixHitYForce = new int[8] {480,520,560,600,640,680,720,760};
	private int[] ThreeHitYForce = new int[5] {300,340,380,420,450};
	private int[] TwoHitYForce = new int[8] {0,40,80,120,160,200,240,270};
	/********/

	
	private GameObject CatchingHand ;
	public bool b_isCaught ;
	private GameObject HandPosition ;
	
	
	/// <summary>
	/// Filled by SetUpperAndLowerBound. Each band is open at min and closed at max, and the six
	/// band sits directly above three, which sits directly above two.
	/// </summary>
	private float Ball_minX_Six ;
	private float Ball_maxX_Six ;
	private float Ball_maxX_Three ;
	private float Ball_minX_Three ;
	private float Ball_maxX_Two ;
	private float Ball_minX_Two ;
	/****************************************/
	private bool b_isGameStarted =false;
	/// <summary>
	/// Holds "Six", "Three" or "Two" after a valid tap. HitBall treats any other value, including
	/// the initial empty string, as Two.
	/// </summary>
	private string BallHitType = string.Empty ;
	
	/// <summary>
	/// Together with maxValue, direction, value and minValue, this drives the keeper hand's
	/// back-and-forth swing in Update.
	/// </summary>
	private float RotationSpeed = 0.15f;
	
	private float maxValue = 30f;
	private int direction = -1;
	
	/// <summary>
	/// Last GAME_SCORE / interval bucket seen by FlashScore and CheckMileStones. A change of bucket
	/// triggers their effect.
	/// </summary>
	private int flashRange = 0 ;
	private int mileStoneRange = 0 ;
	
	/// <summary>
	/// 1 means win, 0 tie, -1 loss. Set by UpdateScore and read by ShowGameStatus.
	/// </summary>
	private int GAME_RESULT;


	
	/// <summary>
	/// Single characters of the displayed score, left to right, filled by SetRunsOnScoreBoard.
	/// </summary>
	private string FirstDigit ;
	private string SecondDigit;
	private string ThirdDigit;
	private string FourthDigit;
	private string FifthDigit;
	private string SixthDigit ;

	private string LeaderBoardID;

	private float value=0;
	private float minValue=0;
	/// <summary>
	/// Reset to 0 whenever UpdateScore is called with exactly one wicket.
	/// </summary>
	public int TEMP_SCORE = 0 ;



	// Use this for initialization
	
	void Awake(){
		// Marks GameManager state for a fresh game and counts this play before anything else reads
		// it.
		GameManager._obj.b_isReplay = false ;
		GameManager._obj.gamePlayCount++;
		
		GameManager._obj.b_isGamePaused =false;
		
		/*****animations hide & show*******/
		SixAnim = GameObject.Find("SIX_TXT");
		FourAnim =  GameObject.Find("FOUR_TXT");
		
		if(SixAnim)
		{
						SixAnim.SetActive(false);
			
		}
		
		if(FourAnim)
		{
						FourAnim.SetActive(false);
		}
		/***************************************/
		
		fireworksContainer = GameObject.Find("FireworksPosition");
		// Keeps the anchor's x but puts it at y 3, where ShowFireWorks spawns effects.
		fireworksContainer.transform.position = new Vector3(fireworksContainer.transform.position.x,3f,0);

		/******************************/

		if(GameManager._obj.b_nightMode)
		{
			GameObject gameBg = GameObject.Find("inGameBg");
						gameBg.GetComponent<SpriteRenderer>().sprite = GameManager._obj.nightBg;
		}


		tapToplay.GetComponent<TweenY>().PlayForward();
		// Assigned in Awake, so scripts reading _obj in their own Start find it set.
		_obj = this;
		// A value of 0 hides the banner, and any other value shows it.
		if(ThirdParties.i.isBannerActiveIngame == 0)
		{
			ThirdParties.i.HideBanner();
			
		}
		else{
			ThirdParties.i.ShowBanner();
			
		}
		// Hands this scene's sound button object to the sound manager before it refreshes that
		// button.
		SoundManagaer._obj.soundHandler =	SoundHandler;
						SoundManagaer._obj.toggleSoundButton();
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 300;
		
		
		// GameObject.Find returns null for a missing name. Update and Start test these two before
		// use.
		CatchingHand = GameObject.Find("Wicket_hand");
		HandPosition = GameObject.Find("arrow");
		
	}
	void Start () {
		
		string team1 = GameManager._obj.SELECTED_TEAM;
		string team2 = GameManager._obj.OPPONENT_TEAM;
		string teamSelected = "Team Selected "+team1+" - "+team2;
		
		ThirdParties.i.FlurryEvents (teamSelected);
		ThirdParties.i.GA_LogScreen(teamSelected);
		
		// An interstitial is requested here only when the frequency equals 1.
		if (ThirdParties.i.interstitialFrequency == 1) {
			ThirdParties.i.RequestInterstitial ();
			
		}
		
		
		ThirdParties.i.FlurryEvents ("Play Clicked");
		ThirdParties.i.GA_LogScreen("Play Clicked");
		
		LeaderBoardID = "LEADERBOARD_ID";
		
		animator = GetComponent<Animator>();
		// Keeps the batter's Animator in playback mode until the first tap calls StopPlayback.
		animator.StartPlayback();
		
		// Fills the texts without changing totals. With a score of 0, 0/10 and 0/50 both match
		// their starting buckets of 0, so neither flash nor fireworks fire.
		UpdateScore(0,0);
		
		GameObject Runs_container = GameObject.Find("Runs_container");
		Runs_container.transform.position = new Vector3(GameManager._obj.SCREEN_SIZE.x,0,0);
		Runs_container_new.transform.position = new Vector3(GameManager._obj.SCREEN_SIZE.x,0,0);
		
		if(HandPosition)
		{
			// Places the pointer 2.5 units left of the right-edge run container.
			HandPosition.transform.position = new Vector3(Runs_container.transform.position.x - 2.5f ,HandPosition.transform.position.y,0);
			
		}
		
	}

	void Update () {
		/***********if game paused return value ********/
		if(GameManager._obj.b_isGamePaused)
			return;
		/**************************/
		
		/***********if game Over return value *************/
		
		if(b_IsGameOver || b_isPopUp)
			return;
		/********************************/
		
		
		/**********move the catching hand(wicket keeping) ***********/
		if(CatchingHand && !b_isCaught && b_isGameStarted)
		{
						// Each frame turns the hand by 0.15 * direction degrees scaled to 60 fps,
						// and value tracks the same amount. Starting with direction -1, value
						// drops to -0.15, which flips direction to 1. It then climbs past 30 and
						// flips back, so value oscillates between about 0 and 30.
						CatchingHand.transform.rotation =Quaternion.Euler(0,0,CatchingHand.transform.rotation.eulerAngles.z-RotationSpeed*direction*Time.deltaTime*60f);
			value += RotationSpeed*direction*Time.deltaTime*60f;
			
			if(value < minValue || value > maxValue)
			{
				direction *=-1;
			}
			
		}
		/**************************/
		
		/****** if user hits the key and game is allowed to play shot ********/
		
	
		if(Input.GetKeyDown(KeyCode.Mouse0)  && b_CanPlayShot)
		{

			
			// The first tap only starts play: it hides the prompt and starts ThrowBall after 2 s,
			// repeating every 3.5 s.
			if(!b_isGameStarted)
			{
								animator.StopPlayback();
				b_isGameStarted = true ;
								tapToplay.GetComponent<TweenY>().ReverseTweenY();
				InvokeRepeating("ThrowBall",2,3.50f);
				SoundManagaer._obj.PlayCrowdSound();
				return;
			}
			
			if(!b_ShotPlayed)
			{
				// Taps with no ball on screen are ignored, and b_CanPlayShot stays true.
				if(ballInstance_Bowl)
				{
					
					b_HitAnimPlayed = false ;
					SetUpperAndLowerBound(Ball_Number);
					b_CanPlayShot = false ;
				
					Ball_Hit_Time = Time.time - Ball_Throw_Time;
					
					StopAllAnimations();
					
					ShotRange = -1;
					
					b_ShotPlayed = true ;
					
					// Valid window is (Ball_minX_Two, Ball_maxX_Six]. For Ball_Number 2, x 1.8
					// gives Six (1.5,2.3], x 1.3 gives Three (1.1,1.5], x 0.6 gives Two (0.4,1.1],
					// and x 0.3 is a miss. The bands in every case are contiguous, so exactly one
					// inner branch matches.
					if(ballInstance_Bowl.transform.position.x <= Ball_maxX_Six && ballInstance_Bowl.transform.position.x > Ball_minX_Two)
					{
						
						if(ballInstance_Bowl.transform.position.x <= Ball_maxX_Six && ballInstance_Bowl.transform.position.x > Ball_minX_Six  )
						{
							//SIX SHOT
							BallHitType = "Six";
						}
						
						else if(ballInstance_Bowl.transform.position.x <= Ball_maxX_Three && ballInstance_Bowl.transform.position.x > Ball_minX_Three )
						{
							//THREE SHOT
							BallHitType = "Three";
						}
						
						else if(ballInstance_Bowl.transform.position.x <= Ball_maxX_Two && ballInstance_Bowl.transform.position.x > Ball_minX_Two )
						{
							//TWO SHOT
							BallHitType = "Two";
						}
					}
				
					
					else
					{
						// b_CanPlayShot stays false, so the player gets no second try on this
						// ball.
						b_ShotPlayed = false ;
						Invoke("BallMissed",0.05f);
					}
					
					
				}
			}
			
		}
		
		
		
		if(Input.GetKeyUp(KeyCode.Mouse0))
		{
			
		}
		
		// The ball comes in from x 9.5, so it passes ShotRange (-1) before -4.015. The swing
		// animation therefore starts once before the contact check fires.
		if(b_ShotPlayed && ballInstance_Bowl)
		{
			if(ballInstance_Bowl.transform.position.x <= ShotRange && !b_HitAnimPlayed)
			{

				b_HitAnimPlayed = true ;
				StopAllAnimations();
				animator.SetBool("hitBall",true);
			
			}

			if(ballInstance_Bowl)
			{
				if(ballInstance_Bowl.transform.position.x <= -4.015f && b_ShotPlayed)
				{
					SoundManagaer._obj.PlayBallHitSound();
					b_ShotPlayed = false ;
					// b_ShotPlayed is cleared first, so contact is handled once per ball.
					HitBall();
				}
			
			}
		}
		
			
		
	}



	void DisableScoreBoard()
	{
		RunsText.SetActive(false);
		ScoreBoard.SetActive(false);
		SlideBanner.SetActive(true);
	}

	void FlashScore (int  intervalValue) {
		// Integer division buckets the score. With interval 10, going from 18 to 21 changes the
		// bucket from 1 to 2 and shows the board for 2 s.
		if(flashRange != GAME_SCORE/intervalValue )
		{
			ScoreBoard.SetActive(true);
			RunsText.SetActive(true);
			SetRunsOnScoreBoard() ;
			SlideBanner.SetActive(false);
			
			Invoke("DisableScoreBoard",2);
		}
		 flashRange = GAME_SCORE / intervalValue;
	}


	void CheckMileStones (int  intervalValue) {
		
		// With interval 50, going from 48 to 52 changes the bucket from 0 to 1 and launches one
		// firework.
		if(mileStoneRange != GAME_SCORE/intervalValue )
		{
			ShowFireWorks();
		}
		mileStoneRange = GAME_SCORE / intervalValue;
	}



	void ShowGameLost_new(){
		Application.LoadLevel ("LostScene");
	}
	void ShowGameWin_new(){
		
		// Lifetime wins are incremented before bucketing. For example, 26 wins gives the event
		// "score 26-50", and anything above 1000 gives "Champ".
		int TotalWins = PlayerPrefs.GetInt("TOTAL_WINS")+1;
		string winRange = "0";
		
		if(TotalWins >0 && TotalWins <= 10){
			winRange = "1-10";
		}
		else if(TotalWins >10 && TotalWins <= 25){
			winRange = "11-25";
		}
		else if(TotalWins >25 && TotalWins <= 50){
			winRange = "26-50";
		}
		else if(TotalWins >50 && TotalWins <= 100){
			winRange = "51-100";
		}
		else if(TotalWins >100 && TotalWins <= 250){
			winRange = "101-250";
		}
		else if(TotalWins >250 && TotalWins <= 500){
			winRange = "251-500";
		}
		else if(TotalWins >500 && TotalWins <= 1000){
			winRange = "501-1000";
		}
		else {
			winRange = "Champ";
		}
		
		
		ThirdParties.i.FlurryEvents("score " + winRange);
		ThirdParties.i.GA_LogScreen("score " + winRange);
		
		PlayerPrefs.SetInt ("TOTAL_WINS",TotalWins);
		
		ThirdParties.i.ReportScoreFunc(TotalWins,LeaderBoardID);
		
		Application.LoadLevel ("WinScene");
	}
	void ShowGameDraw_new(){
		Application.LoadLevel ("DrawScene");
	}
	void ShowGameStatus() {
		GameManager.PlayerRecord record = GameManager._obj.m_p_record;
		// Any GAME_RESULT other than 1 or 0 counts as a loss. The updated totals are written
		// through the SQLite controller before the result scene loads.
		if (GAME_RESULT == 1) record.WIN++; else if (GAME_RESULT == 0) record.TIE++; else record.LOST++;
		record.COUNT++;
		DemoEasySQLiteDynamicController.Instance.UpdateRecord(record.WIN, record.TIE, record.LOST, record.COUNT);
		switch (GAME_RESULT) {
		case -1:
		
			ShowGameLost_new ();
			break;
			
		case 0:
			
			ShowGameDraw_new();
			
			break;
			
		case 1:
			
			ShowGameWin_new();
			
			break;
			
		}
	}

	public void UpdateScore(int score,int wickets){
				
		GAME_SCORE += score;
		WICKETS_FALLEN += wickets;
		
		
		// A call with exactly one wicket marks the ball as caught, which stops the keeper hand in
		// Update.
		if(wickets ==1)
		{
			b_isCaught = true ;
			TEMP_SCORE = 0 ;
			
		}
		
		// With all wickets gone, one run short of the target is a tie and anything else a loss.
		// For example, with TARGET_SCORE 20, a score of 19 gives a tie and 15 gives a loss.
		// Otherwise, reaching 20 is a win and stops bowling. Each result scene loads 2 s later.
		if(WICKETS_FALLEN == GameManager._obj.WICKETS_SELECTED){
			
			if(GAME_SCORE == GameManager._obj.TARGET_SCORE - 1){
				
				GAME_RESULT = 0;
				
				Invoke("ShowGameStatus",2);
				
				
			}
			else{
				GAME_RESULT = -1;
				
				Invoke("ShowGameStatus",2);
				
			}
		}
		else if (GAME_SCORE >= GameManager._obj.TARGET_SCORE){
			CancelInvoke("ThrowBall");
			
			GAME_RESULT = 1;
			
			Invoke("ShowGameStatus",2);
		}
		
		// The lifetime total is persisted and passed to the achievement checks on every call,
		// including zero-run calls.
		GameManager._obj.TOTAL_GAME_SCORE +=score;
		PlayerPrefs.SetInt("TOTAL_GAME_SCORE",GameManager._obj.TOTAL_GAME_SCORE);
		GameManager._obj.ACH_TotalScore(GameManager._obj.TOTAL_GAME_SCORE);
		
		GameManager._obj.ACH_GameScore();
		
		
		// Fours and sixes replace the banner with their animation, and any other run value flashes
		// the digit board instead.
		if(score ==4 || score == 6)
		{
			SlideBanner.SetActive(false);
			if(score == 4)
			{
				
				ShowFourAnim();
			}
			else if(score == 6)
			{
				ShowSixAnim();
			}
			
		}
		else
		{
			FlashScore(10);
		}
		
		CheckMileStones(50);
		
		
		GameManager._obj.GAME_SCORE = GAME_SCORE;
		
		wicketsLeftText.GetComponent<Text>().text = "Target : "+GameManager._obj.TOTAL_TARGET_SCORE.ToString();
		
		if(WICKETS_FALLEN == GameManager._obj.WICKETS_SELECTED){
			Debug.Log("Game overrrrrrrrrrrrrrrrrrrrrrrrrrrrrr");
			b_IsGameOver = true;
			CancelInvoke("ThrowBall");
		}
		
		// Runs shown are offset by TOTAL_TARGET_SCORE - TARGET_SCORE, and wickets by 10 -
		// WICKETS_SELECTED. For example, 150 - 30 + 12 gives 132, and 10 - 3 + 1 gives 8, so the
		// text reads "132/8".
		scoreText.GetComponent<Text>().text = GameManager._obj.SELECTED_TEAM +" : "+(GameManager._obj.TOTAL_TARGET_SCORE  - GameManager._obj.TARGET_SCORE + GAME_SCORE).ToString()+"/"+(10 -GameManager._obj.WICKETS_SELECTED+WICKETS_FALLEN).ToString();
		
		// A best score is kept per wicket setting under the key "wickets_N".
		if(GAME_SCORE > PlayerPrefs.GetInt("wickets_"+GameManager._obj.WICKETS_SELECTED.ToString()))
		{
			PlayerPrefs.SetInt("wickets_"+GameManager._obj.WICKETS_SELECTED.ToString(),GAME_SCORE);
			
		}
		bestScoreText.GetComponent<Text>().text = GameManager._obj.OPPONENT_TEAM+" : "+(GameManager._obj.TOTAL_TARGET_SCORE - 1 ).ToString() +"/"+GameManager._obj.oppTeamWickets.ToString();

	}
	
	void SetUpperAndLowerBound(int ballNumber)
	{

		// A number outside 1..5 leaves the previous bounds in place. Cases 3 to 5 share identical
		// bands.
		switch (ballNumber)
		{
			case 1:
				Ball_maxX_Six = 1.3f ;
				Ball_minX_Six =	0.5f;
				Ball_maxX_Three = 0.5f ;
				Ball_minX_Three = 0.1f;
				Ball_maxX_Two = 0.1f;
				Ball_minX_Two = -0.8f;
				break;
				
			case 2:
				Ball_maxX_Six = 2.3f ;
				Ball_minX_Six =	1.5f;
				Ball_maxX_Three = 1.5f ;
				Ball_minX_Three = 1.1f;
				Ball_maxX_Two = 1.1f;
				Ball_minX_Two = .4f;
				
				break;
			
			case 3:
				Ball_maxX_Six = 2.25f ;
				Ball_minX_Six =	1.45f;
				Ball_maxX_Three = 1.45f ;
				Ball_minX_Three = 1.05f;
				Ball_maxX_Two = 1.05f;
				Ball_minX_Two = -0.15f;
				
				break;
			
			case 4:
				Ball_maxX_Six = 2.25f ;
				Ball_minX_Six =	1.45f;
				Ball_maxX_Three = 1.45f ;
				Ball_minX_Three = 1.05f;
				Ball_maxX_Two = 1.05f;
				Ball_minX_Two = -0.15f;
				
				break;
				
			case 5:
				Ball_maxX_Six = 2.25f ;
				Ball_minX_Six =	1.45f;
				Ball_maxX_Three = 1.45f ;
				Ball_minX_Three = 1.05f;
				Ball_maxX_Two = 1.05f;
				Ball_minX_Two = -0.15f;
				
				break;
			
		
		}
	}
	
	void ThrowBall(){
		
		if(b_isPopUp)
			return ;
		
		// Resets the per-ball flags so the new ball can be tapped and the hand swings again.
		b_IsBallAppered = false ;
		b_CanPlayShot = true ; 
		b_isCaught = false ;
		
		ResetPlayer();
		
		Ball_Throw_Time = Time.time ;
		
		Ball_Number = UnityEngine.Random.Range (1, 6);
		GameManager._obj.BALL_NUMBER = Ball_Number;
		
		// Always spawns the first prefab, at x 9.5, and stores it as the ball that Update and
		// HitBall track.
		ballInstance_Bowl =  Instantiate(ballObject_Bowl[0],new Vector3(9.5f,-1.2f,0),Quaternion.identity) as GameObject;
		
	}
	
	void BallMissed(){
		SIX_COUNT = 0 ;
		FOUR_COUNT = 0;
		
		StopAllAnimations();
		// Plays the swing animation for a missed ball, then returns to the idle pose after 0.5 s.
		animator.SetBool("hitBall",true);
		
		Invoke("ResetPlayer",.5f);
	}
	
	
	void SetRunsOnScoreBoard() {
		
		// Same offset score as the text in UpdateScore. For 132, columns 0 to 2 show digits 1, 3
		// and 2, and the board moves to x -0.507.
		int Score_Temp = GameManager._obj.TOTAL_TARGET_SCORE  - GameManager._obj.TARGET_SCORE + GAME_SCORE;
		
		string score_text  = Score_Temp.ToString();
		
		Debug.Log ("score_text : " + score_text);
		
		FirstDigit = score_text.Substring (0, 1);
		
		if (score_text.Length > 1) {
			SecondDigit = score_text.Substring (1, 1);
		}
		if (score_text.Length > 2) {
			ThirdDigit = score_text.Substring (2, 1);
		}
		if (score_text.Length > 3) {
			FourthDigit = score_text.Substring (3, 1);
		}
		if (score_text.Length > 4) {
			FifthDigit = score_text.Substring (4, 1);
		}
		if (score_text.Length > 5) {
			SixthDigit = score_text.Substring (5, 1);
		}
		DisableAllDigits ();
		
		// A single-digit score lights one sprite in column 0 and leaves the board's position as it
		// is.
		if (Score_Temp < 10) {
			ScoreBoard.transform.GetChild (0).transform.GetChild (Score_Temp).gameObject.SetActive (true);
			
		}
		if (Score_Temp >= 10 && Score_Temp < 100) {
			// Only the highest column is switched on here; this method does not toggle the lower
			// columns themselves.
			ScoreBoard.transform.GetChild (1).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (0).transform.GetChild (int.Parse (FirstDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (1).transform.GetChild (int.Parse (SecondDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.position = new Vector3 (-0.248f, ScoreBoard.transform.position.y, ScoreBoard.transform.position.z);
		}
		
		if (Score_Temp >= 100 && Score_Temp < 1000) {
			ScoreBoard.transform.GetChild (2).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (0).transform.GetChild (int.Parse (FirstDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (1).transform.GetChild (int.Parse (SecondDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (2).transform.GetChild (int.Parse (ThirdDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.position = new Vector3 (-0.507f, ScoreBoard.transform.position.y, ScoreBoard.transform.position.z);
		}
		
		if (Score_Temp >= 1000 && Score_Temp < 10000) {
			ScoreBoard.transform.GetChild (3).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (0).transform.GetChild (int.Parse (FirstDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (1).transform.GetChild (int.Parse (SecondDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (2).transform.GetChild (int.Parse (ThirdDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (3).transform.GetChild (int.Parse (FourthDigit)).gameObject.SetActive (true);
						ScoreBoard.transform.position = new Vector3(-0.749f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);
		}
		
		if (Score_Temp >= 10000 && Score_Temp < 100000) {
			ScoreBoard.transform.GetChild (4).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (0).transform.GetChild (int.Parse (FirstDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (1).transform.GetChild (int.Parse (SecondDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (2).transform.GetChild (int.Parse (ThirdDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (3).transform.GetChild (int.Parse (FourthDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (4).transform.GetChild (int.Parse (FifthDigit)).gameObject.SetActive (true);
						ScoreBoard.transform.position = new Vector3(-1.00f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);
		}
		
		if (Score_Temp >= 100000 && Score_Temp < 1000000) {

			
			ScoreBoard.transform.GetChild (5).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (0).transform.GetChild (int.Parse (FirstDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (1).transform.GetChild (int.Parse (SecondDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (2).transform.GetChild (int.Parse (ThirdDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (3).transform.GetChild (int.Parse (FourthDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (4).transform.GetChild (int.Parse (FifthDigit)).gameObject.SetActive (true);
			ScoreBoard.transform.GetChild (5).transform.GetChild (int.Parse (SixthDigit)).gameObject.SetActive (true);
						ScoreBoard.transform.position = new Vector3(-1.28f,ScoreBoard.transform.position.y,ScoreBoard.transform.position.z);

		}
		
	}
	
	/// <summary>
	/// Turns off all ten digit sprites in each of the six columns, but not the columns. Each column
	/// therefore needs at least ten children.
	/// </summary>
	void DisableAllDigits() {
		for (int i = 0; i < 10; i++) {
			ScoreBoard.transform.GetChild (0).transform.GetChild (i).gameObject.SetActive (false);
			ScoreBoard.transform.GetChild (1).transform.GetChild (i).gameObject.SetActive (false);
			ScoreBoard.transform.GetChild (2).transform.GetChild (i).gameObject.SetActive (false);
			ScoreBoard.transform.GetChild (3).transform.GetChild (i).gameObject.SetActive (false);
			ScoreBoard.transform.GetChild (4).transform.GetChild (i).gameObject.SetActive (false);
			ScoreBoard.transform.GetChild (5).transform.GetChild (i).gameObject.SetActive (false);
			
		}
		
	}
	
	void HitBall(){
		if(ballInstance_Bowl)
		{
			GameObject ballHit = Instantiate(ballObject_Bat,ballInstance_Bowl.transform.position,Quaternion.identity) as GameObject;
			ballHit.name ="ballHit";
			if(BallHitType == "Six")
			{
				// The int Random.Range excludes its upper bound, so the index always stays inside
				// the table.
				int ForceIndex = UnityEngine.Random.Range(0,sixHitYForce.Length);
				ballHit.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000,sixHitYForce[ForceIndex]));
				
			}
			else if(BallHitType == "Three")
			{
				int ForceIndex = UnityEngine.Random.Range(0,ThreeHitYForce.Length);
				ballHit.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000,ThreeHitYForce[ForceIndex]));
			}
			else
			{
				int ForceIndex = UnityEngine.Random.Range(0,TwoHitYForce.Length);
				ballHit.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000,TwoHitYForce[ForceIndex]));
			}
			
			
			// Destroying and nulling the bowled ball stops Update's contact checks for it. The
			// batter resets after 0.7 s.
			Destroy(ballInstance_Bowl);
			ballInstance_Bowl = null ;
			Invoke("ResetPlayer",0.7f);
		}
	}
	
	void ResetPlayer(){
		// All three flags are cleared first, so only "normal" is left set.
		StopAllAnimations();
		animator.SetBool("normal",true);
	}
	
	public void StopAllAnimations(){
		animator.SetBool("startHit",false);
		animator.SetBool("hitBall",false);
		animator.SetBool("normal",false);
	}
	
	public void PauseAnimator(){
		
		
		if(b_GamePause)
		{
			animator.StopPlayback();
		}
	}
	
	public void ShowSixAnim()
	{
		// UpdateScore hid the banner, and DisableSixFour restores it after 2 s.
		SixAnim.SetActive(true);
		SixAnim.GetComponent<Animator>().SetBool("normal",false);
		SixAnim.GetComponent<Animator>().SetBool("show",false);
		SixAnim.GetComponent<Animator>().SetBool("show",true);
		Invoke("DisableSixFour",2);
	}
	
	public void ShowFourAnim()
	{
		FourAnim.SetActive(true);
		FourAnim.GetComponent<Animator>().SetBool("normal",false);
		FourAnim.GetComponent<Animator>().SetBool("show",false);
		FourAnim.GetComponent<Animator>().SetBool("show",true);
		Invoke("DisableSixFour",2);
	}
	
	void DisableSixFour()
	{
		SlideBanner.SetActive(true);
		SixAnim.SetActive(false);
		FourAnim.SetActive(false);
	}
	
	public void ResumeAnimator(){
		if(b_GameResumed)
		{
			animator.StartPlayback();
		}
	}
	
	void OnApplicationPause(bool pause)
	{
		// Only going into the background is handled. Resuming waits for ResumeGame.
		if(pause)
		{
			PauseGame();
			
		}
		
		
	}
	
	public void ResumeGame () {
		GameManager._obj.b_isGamePaused = false ;
		Time.timeScale = 1;
		pauseScreen.SetActive(false);
		AudioListener.pause = false;
		
	}
	
	public void PauseGame () {
		GameManager._obj.b_isGamePaused = true ; 
		
		// A time scale of 0 stops deltaTime-driven motion and delays scaled Invoke timers. Update
		// also returns early on the GameManager flag.
		Time.timeScale = 0;
		
		SoundManagaer._obj.soundHandler =	SoundHandler;
		SoundManagaer._obj.toggleSoundButton();
		AudioListener.pause = true;
		
		
		pauseScreen.SetActive(true);
	}

	public void ShowFireWorks(){
		// Spawns a random prefab from Fireworks at the anchor placed in Awake.
		Instantiate(Fireworks[UnityEngine.Random.Range(0, Fireworks.Length)], fireworksContainer.transform.position, Quaternion.identity);
		SoundManagaer._obj.PlayMileStoneSound();
	}
	
	
}
