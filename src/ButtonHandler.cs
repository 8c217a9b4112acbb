/*
 * Handles the menu and in-game buttons: moving between the start, team-selection and
 * match-selection panels, starting a match, pausing, returning to the menu, and opening
 * leaderboards, sharing and external pages. Start registers the instance in the static _obj and,
 * only in MenuScene, caches the panels it tweens. The panel methods record the screen in
 * GameManager._obj.CURRENT_SCREEN and use Invoke delays so prompts appear after their tweens run.
 * The team code stored in GameManager._obj.SELECTED_TEAM doubles as the name of the match scene to
 * load. The replay flag set by Replay is read back when MenuScene reopens.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;
using System.IO;

public class ButtonHandler : MonoBehaviour
{
	public static ButtonHandler _obj;
	public RectTransform _rect;
	bool b_IsTeamSelected;
	bool b_isWicketsSelected;
	public GameObject SelectTeamText;
	public GameObject SelectMatchText;
	/// <summary>
	/// The order matches TeamIndex_UR, TeamIndex_OPP and the list in Commentary, and each code is
	/// also a match scene name.
	/// </summary>
	string[] teamName = new string[] { "IND", "AUS", "PAK", "SL", "ENG", "SA", "NZ", "WI"};
	string TeamSelected;
	GameObject TeamContainer;

	GameObject wicket_1;
	GameObject wicket_3;
	GameObject wicket_5;

    public GameObject moreGames;
    public bool b_isMoreGamesOn;
  
 	GameObject urTeamContainer;
	GameObject oppTeamContainer;
	string img_path = null;
	public GameObject btnInd;

	public GameObject GameLogo;
	Vector3 logoStartPos;

	public GameObject upArrow;
	public GameObject downArrow;
	GameObject commentaryText;
	bool b_logoDeactivate;
	public GameObject m_enterName;
	public GameObject m_editbtn;
	public GameObject m_leaderboard;
	public GameObject m_teamLeaderboard;

	void Start ()
	{
		GameManager._obj.CURRENT_SCREEN = "Start";

		_obj = this;
		// These lookups run only in MenuScene, so the panel methods below depend on that scene.
		if(Application.loadedLevelName == "MenuScene"){
			logoStartPos = GameLogo.transform.position;
			TeamContainer = GameObject.Find("TeamContainer");
			urTeamContainer = GameObject.Find("urTeamGrid");
			oppTeamContainer = GameObject.Find("oppTeamGrid");
			commentaryText = GameObject.Find("AllTextCommentary");
		}
	}

	void SetEnterNameActive(bool active)
	{
		m_enterName.SetActive(active);
		m_editbtn.SetActive(active);
		m_leaderboard.SetActive(active);
	}

	public void SelectYourTeam(int num)
	{
	}

	public void SelectOpponentTeam(string name)
	{
	}

	public void Skip(){
		SoundManagaer._obj.StopGameOverMusic ();
		SoundManagaer._obj.StopIntroMusic ();
		print ("GameManager._obj.SELECTED_TEAM  :  " + GameManager._obj.SELECTED_TEAM);
		Application.LoadLevel (GameManager._obj.SELECTED_TEAM);
	}

	public void Next(){
		// Turns the two stored indices into team codes, so index 0 gives "IND", which Skip and
		// PlayGame later load as a scene.
		GameManager._obj.SELECTED_TEAM = teamName [GameManager._obj.TeamIndex_UR];
		GameManager._obj.OPPONENT_TEAM = teamName [GameManager._obj.TeamIndex_OPP];
		
		GameManager._obj.CURRENT_SCREEN = "MatchSelection";
		
		SetActive_MatchSelection();
	}

	void PlayGame(){

		// Random.Range with ints excludes the upper bound, so wickets is 2 to 5 and one of the
		// branches below always applies.
		GameManager._obj.WICKETS_SELECTED = UnityEngine.Random.Range (2, 6);

		int runs = 100;

		int wickets = GameManager._obj.WICKETS_SELECTED;

		int targetScore = 0;
		if (wickets == 2) {
			targetScore = UnityEngine.Random.Range (40, 60);
			runs = UnityEngine.Random.Range(200, 230);
		} else if (wickets == 3) {
			targetScore = UnityEngine.Random.Range (50, 80);
			runs = UnityEngine.Random.Range(190, 230);
		} else if (wickets == 4) {
			targetScore = UnityEngine.Random.Range (70, 100);
			runs = UnityEngine.Random.Range(170, 200);
		} else if (wickets == 5) {
			targetScore = UnityEngine.Random.Range (100, 130);
			runs = UnityEngine.Random.Range(140, 180);
		}

		// Example: 3 wickets, targetScore 60 and runs 200 give TOTAL_TARGET_SCORE 260 and
		// TARGET_SCORE 60.
		GameManager._obj.TOTAL_TARGET_SCORE = runs + targetScore;
		GameManager._obj.TARGET_SCORE = targetScore;

		Application.LoadLevel (GameManager._obj.SELECTED_TEAM);
	}

	void DisableUrTeam(int index){
	}

	void DisableOppTeam(int index){
		for (int i = 0; i < oppTeamContainer.transform.childCount; i++) {
			// The child at index + 1 is matched, so the child at 0 is never made non-interactable
			// here.
			if(i == index + 1){
				GameManager._obj.SELECTED_TEAM = oppTeamContainer.transform.GetChild(i).transform.name;
				print("Your Team Name : " + GameManager._obj.SELECTED_TEAM);

				oppTeamContainer.transform.GetChild(i).transform.GetComponent<Button>().interactable = false;
			}
			else{
				oppTeamContainer.transform.GetChild(i).transform.GetComponent<Button>().interactable = true;
			}
		
		}

		print("y position : " + urTeamContainer.GetComponent<RectTransform>().localPosition.y);
		// Aligns the opponent grid's vertical position with the player's grid.
		oppTeamContainer.GetComponent<RectTransform>().localPosition = new Vector2(0, urTeamContainer.GetComponent<RectTransform>().localPosition.y);
	}

	public void SoundOnOff(){
		SoundManagaer._obj.soundOnOff ();		
	}

	public void PlayBtn(){
		GameManager._obj.CURRENT_SCREEN = "TeamSelection";
		SetActive_TeamSelection ();
	}

	void EnableSelectTeamText()
	{
		SelectTeamText.SetActive (true);
	}

	void EnableSelectMatchText()
	{
		//First Deactivate Previous selection
		for (var i = 0; i < oppTeamContainer.transform.childCount; i++) {
			// The loop bound comes from the opponent grid, so the player's grid needs at least as
			// many children.
			oppTeamContainer.transform.GetChild(i).GetComponent<Button>().interactable = true;
			urTeamContainer.transform.GetChild(i).GetComponent<Button>().interactable = true;
		}

		// Both grids snap back to the same starting y of -263.
		urTeamContainer.GetComponent<RectTransform>().localPosition = new Vector2(0, -263);
		oppTeamContainer.GetComponent<RectTransform>().localPosition = new Vector2(0, -263);

		SelectMatchText.SetActive(true);
	}

	public void SelectTeam(string team){
		TeamSelected = team;

		// b_IsTeamSelected lets only the first pick open match selection; Deactive_MatchSelection
		// clears it.
		if (!b_IsTeamSelected) {
			GameManager._obj.CURRENT_SCREEN = "MatchSelection";
			SetActive_MatchSelection();
		}
	}

	public void SetActive_TeamSelection(){
		print("222222222222222222222==============>>>>>>>>>>>>>>>>>>>");
		SetEnterNameActive(false);
		urTeamContainer.GetComponent<ScrollViewY>().InitTeamSelection();
		oppTeamContainer.GetComponent<ScrollViewY>().InitTeamSelection();

		//Initially set Empty in case of Replay
		GameManager._obj.SELECTED_TEAM = string.Empty;
		GameManager._obj.OPPONENT_TEAM = string.Empty;

		GameManager._obj.CURRENT_SCREEN = "TeamSelection";
		SelectMatchText.SetActive (false);
		TeamContainer.GetComponent<TweenY> ().PlayForward ();

		GameObject gameLogo = GameObject.Find("GameLogo");
		// On a fresh visit the logo tweens away; after a replay, or once match selection has
		// marked the logo deactivated, it is placed directly at x 3050.
		if(!GameManager._obj.b_isReplay && !b_logoDeactivate){
			GameManager._obj.b_isReplay = false;

			gameLogo.GetComponent<TweenX>().enabled = true;
			gameLogo.GetComponent<TweenX>().ReverseTweenX();
			print("333333333333333333333333==============>>>>>>>>>>>>>>>>>>>");
		}
		else{
			gameLogo.transform.position = new Vector3(3050f, logoStartPos.y, logoStartPos.z);
		}

		// The prompt appears half a second later, after the team container has started tweening
		// in.
		Invoke ("EnableSelectTeamText", 0.5f);
	}


	public void SetActiveStart(){
		print("111111111111111111111==============>>>>>>>>>>>>>>>>>>>");
		b_logoDeactivate = false;
		GameManager._obj.b_isReplay = false;
		GameLogo.transform.position = logoStartPos;
		GameManager._obj.CURRENT_SCREEN = "Start";
		// The select-team text is hidden 0.4 seconds later, while the container tweens back out.
		Invoke ("Deactive_TeamSelection", 0.4f);

		TeamContainer.GetComponent<TweenY> ().ReverseTweenY ();

		GameLogo.GetComponent<TweenX>().ForwardTweenX();
		SetEnterNameActive(true);
	}

	public void Deactive_TeamSelection(){
		SelectTeamText.SetActive (false);

		GameLogo.GetComponent<TweenX>().enabled = true;
	}
	
	public void SetActive_MatchSelection(){
		b_IsTeamSelected = true;
		// After this block b_isReplay is always false, so the next branch always runs; a replay
		// only changes behaviour through b_logoDeactivate.
		if (GameManager._obj.b_isReplay) {
			b_logoDeactivate = true;
			GameManager._obj.b_isReplay = false;
		}

		commentaryText.GetComponent<TweenY>().enabled = true;
		// Rolls a fresh target and restarts the typed commentary each time this screen opens.
		commentaryText.GetComponent<Commentary>().SetTargetToChase();
		commentaryText.GetComponent<TweenY>().PlayForward();
		if(!GameManager._obj.b_isReplay){
			if(!b_logoDeactivate){
				Invoke ("Deactive_TeamSelection", 0.4f);
			}
			
			Invoke ("EnableSelectMatchText", 0.5f);
			TeamContainer.GetComponent<TweenY>().enabled = true;
			TeamContainer.GetComponent<TweenY>().ReverseTweenY ();
		}

	}

	public void Deactive_MatchSelection(){
		b_IsTeamSelected = false;
		GameManager._obj.SELECTED_TEAM = string.Empty;
		GameManager._obj.OPPONENT_TEAM = string.Empty;
		// Team selection returns after 0.2 seconds, after the commentary tween has started
		// reversing.
		Invoke ("SetActive_TeamSelection", 0.2f);

		commentaryText.GetComponent<TweenY>().ReverseTweenY();
		SelectMatchText.SetActive (false);
	}

	public void PlayGame(int wickets) {
		// Stops repeated taps from loading the match scene twice.
		if (!b_isWicketsSelected) {

			if(wickets == 5){
				ThirdParties.i.FlurryEvents("Team " + GameManager._obj.SELECTED_TEAM + " with 5 Wickets");
				ThirdParties.i.GA_LogScreen("Team " + GameManager._obj.SELECTED_TEAM + " with 5 Wickets");
			}
		
			SoundManagaer._obj.StopGameOverMusic ();
			SoundManagaer._obj.StopIntroMusic ();

			b_isWicketsSelected = true;
			GameManager._obj.WICKETS_SELECTED = wickets;
			Application.LoadLevel (GameManager._obj.SELECTED_TEAM);
		}
	}

	public void Replay() {
		SoundManagaer._obj.StopGameOverMusic ();

		ThirdParties.i.FlurryEvents("Replay with team " + GameManager._obj.SELECTED_TEAM);
		ThirdParties.i.GA_LogScreen("Replay with team " + GameManager._obj.SELECTED_TEAM);

		// MenuScene's selection methods read this flag to skip the logo tween.
		GameManager._obj.b_isReplay = true;
		Application.LoadLevel ("MenuScene");
	}

	public void PauseGame(){
		// With timeScale 0, Time.deltaTime is 0, which freezes ball movement in BallController.
		Time.timeScale = 0;
		PlayerController._obj.PauseGame ();
	}

	public void ResumeGame(){
		Time.timeScale = 1;
		GameManager._obj.b_isGamePaused = false;
		PlayerController._obj.ResumeGame ();
	}

	public void MoreGames() {
	}

	public void MainMenu() {
		SoundManagaer._obj.StopAllSounds ();

		GameManager._obj.b_isGamePaused = false;
		// timeScale and AudioListener.pause are global and persist across scene loads, so they are
		// reset before returning to the menu.
		AudioListener.pause = false;
		Time.timeScale = 1;

		//Update FullPage Ad
		if(SceneManager.GetActiveScene().name == "IND"
			|| SceneManager.GetActiveScene().name == "AUS" 
			|| SceneManager.GetActiveScene().name == "ENG" 
			|| SceneManager.GetActiveScene().name == "NZ" 
			|| SceneManager.GetActiveScene().name == "SL" 
			|| SceneManager.GetActiveScene().name == "SA" 
			|| SceneManager.GetActiveScene().name == "WI" 
			|| SceneManager.GetActiveScene().name == "PAK"){

			// Only leaving a match scene, which is named by a team code, sets this flag and shows
			// the interstitial.
			GameManager._obj.b_fromGameScene = true;
			ThirdParties.i.ShowInterstitial();
		}

		Application.LoadLevel ("MenuScene");

	}

	public void ShowLeaderboard()
	{		
		// Online-only features check connectivity first and show a toast otherwise; the methods
		// below follow the same pattern.
		if(ThirdParties.i.IsInternetAvailable())
		{
			ThirdParties.i.LoadLeaderBoard();
		}
		else
		{
			ThirdParties.i.ShowToastMessage("Check Your Internet Connection!");						
		}	

	}

	public void ShowAchievements()
	{		
		if(ThirdParties.i.IsInternetAvailable())
		{
			ThirdParties.i.LoadAchievements();
		}
		else
		{
			ThirdParties.i.ShowToastMessage("Check Your Internet Connection!");						
		}		
	}
	
	public void RateMyApp() {
		if(ThirdParties.i.IsInternetAvailable())
		{
			ThirdParties.i.FlurryEvents("Rate This App");
			ThirdParties.i.GA_LogScreen("Rate This App");
			
			Application.OpenURL("market://details?id=com.telretix.ultimatepowercricket");
	    
		}
		else
		{
			ThirdParties.i.ShowToastMessage("Check Your Internet Connection!");						
		}		

	}

    public void ShowMoreGames()
	{
        
		if(ThirdParties.i.IsInternetAvailable())
		{
	        if (moreGames)
	        {
	            b_isMoreGamesOn = true;
	            ThirdParties.i.HideBanner();
	            moreGames.GetComponent<TweenY>().PlayForward();
	        }
	        
		}
		else
		{
			ThirdParties.i.ShowToastMessage("Check Your Internet Connection!");						
		}	
	}

	public void ShowGloabalLeaderboard(){
		ThirdParties.i.GA_LogScreen("Global Leaderboard");
		GameManager._obj.b_isLeaderboardOn = true;
		LeaderboardData._obj.m_GetLeaderBoard(1);
	}

	public void MoreGamesButtonClick(GameObject obj)
	{
		// Button objects are named by 1-based position, so "3" reads moreGamesList[2]; a
		// non-numeric name makes int.Parse throw.
		int index = int.Parse(obj.name);
		string gameLink = ThirdParties.i.moreGamesList[index-1].game_link;

		ThirdParties.i.FlurryEvents("More Games");
		ThirdParties.i.GA_LogScreen("More Games");

		Application.OpenURL(gameLink);
	}

	public void ShowTeamLeadboard(){
		ThirdParties.i.GA_LogScreen("Team Leaderboard");

		// The panel opens only if the team leaderboard names have already loaded.
		if(ThirdParties.i.IsInternetAvailable() && TeamLeaderboard.Instance.TeamName.Count > 0) {
			GameManager._obj.b_isTeamLeaderboardOn = true;
			ThirdParties.i.HideBanner();
			// The panel is shown and hidden by moving it between x 0 and the off-screen x 2592.
			m_teamLeaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		}else{
			ThirdParties.i.ShowToastMessage("Check Internet Connection!");
		}
	}

	public void HideTeamLeaderboard(){
		m_teamLeaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(2592, 0);
		ThirdParties.i.ShowBanner();
		GameManager._obj.b_isTeamLeaderboardOn = false;
	}

	public void HideScrollView()
	{
        if (moreGames)
        {
            b_isMoreGamesOn = false;
            moreGames.GetComponent<TweenY>().ReverseTweenY();
			ThirdParties.i.ShowBanner();
        }
	}

	IEnumerator saveScreenshotToSDCard(System.Action<string> completionHandler)
	{       
		// ReadPixels needs the frame to finish rendering, so the capture waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame();
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
		byte[] bytes = tex.EncodeToPNG();
		// The texture is destroyed once encoded; the PNG overwrites the same file on each share.
		Destroy(tex);

		img_path = Path.Combine(Application.persistentDataPath, "myImage.png");
		File.WriteAllBytes(img_path, bytes);
		completionHandler (img_path);
	} 

	public void AllShare(){
		if(ThirdParties.i.IsInternetAvailable()){
			ThirdParties.i.FlurryEvents("Social Share");
			ThirdParties.i.GA_LogScreen("Social Share");
			// The callback receives the saved path and passes it to the native Android share
			// intent along with the store link and text.
			StartCoroutine (saveScreenshotToSDCard (path =>{
				print("path : " + path);
				EtceteraAndroid.shareWithNativeShareIntent("https://play.google.com/store/apps/details?id=com.telretix.ultimatepowercricket", "World Cricket Championship", "Sharing a screenshot and text...", path);
			})); 
		}else{
			ThirdParties.i.ShowToastMessage("Check Your Internet Connection!");						
		}
	}

}
