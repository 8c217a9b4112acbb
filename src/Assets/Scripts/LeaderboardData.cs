/*
 * Submits a player's win, tie and loss results to an online leaderboard and shows a global and a
 * daily table fetched from it. Start runs on scene load: in the game-over scene it registers the
 * device or refreshes the score, in the win, lost and draw scenes it submits that one result, and
 * on a new calendar day it submits a zero daily entry. RegisterUser stores a key and a dId in
 * PlayerPrefs, and the submit and fetch coroutines read them back, signing submissions with a hash
 * of the win count and key. GetLeaderBoard fills two row lists and two RankData records from the
 * JSON reply, then SetLeaderboardData grows the row pool through SetGridSize and writes the text.
 * lb_type (0 daily, 1 global) picks which list and record are drawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class LeaderboardData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance; GetLeaderBoard only
    /// draws rows while it is non-null.
    /// </summary>
    public static LeaderboardData _obj;

    /// <summary>
    /// One leaderboard row as received; counts stay strings because they are written straight into
    /// Text fields.
    /// </summary>
    public struct SetLeaderboradData{
        public string s_name;
        public string s_win;
        public string s_tie;
        public string s_lost;
    }

    /// <summary>
    /// The local player's own row; rank_1_wicket holds the global one and rankDaily_1_wicket the
    /// daily one, both filled only for level 1 replies.
    /// </summary>
    public struct RankData{
        public string m_myRank;
        public string m_myName;
        public string m_myWin;
        public string m_myTie;
        public string m_myLost;
    }

    /// <summary>
    /// Row objects created by SetGridSize; the pool only grows, and SetLeaderboardData rewrites
    /// only as many rows as the list it draws.
    /// </summary>
    List<GameObject> LeaderboardStripArray;

    public GameObject m_strip;
    public GameObject _parentLeaderboardData;
    public GameObject youRank;
    public Transform buttonsParent;

    public Transform teamLeaderboard;
    public Transform replayBtn;

    /// <summary>
    /// Each endpoint receives a JSON body through a WWW POST; link_update_score takes both the
    /// global and the daily submit, the daily one carrying a daily field.
    /// </summary>
    public string link_register_user;   			
    public string link_update_score;    			
    public string link_get_leaderboard;     		

    private string m_uID;
    public string m_userName;
	/// <summary>
	/// Set to the global leaderboard length on each successful fetch.
	/// </summary>
	public int TOTAL_PLAYERS;

    public RankData rankDaily_1_wicket;
	public RankData rank_1_wicket;
	public List<SetLeaderboradData> m_LeaderboardData_1;
    public List<SetLeaderboradData> m_LeaderboardData_Daily_1;

    // for date
    DateTime curDateTime;
    /// <summary>
    /// Parsed from the LAST_DATE PlayerPrefs string in Start.
    /// </summary>
    DateTime lastDateTime;    
    /// <summary>
    /// Becomes true when the stored date falls before today's date.
    /// </summary>
    bool b_dateChanged = false;

    public GameObject m_leaderboard;
    public Sprite _btnSprite;
    public Sprite _btnOriginalSprite;

    /// <summary>
    /// Chooses between the daily (0) and the global (1) list and rank record; any other value is
    /// drawn as daily but highlights the global button.
    /// </summary>
    int lb_type = 0;    //0 daily

    private void Awake() 
    {
        // Highlights the images under child 5; since lb_type starts at 0, SwapImage also
        // highlights the daily button at child 8.
        SwapImage(buttonsParent.GetChild(5).GetComponentsInChildren<Image>(),1);
        // Moving child 2 to index 4 shifts the former children 3 and 4 down by one, so indices 5
        // to 9, which SwapImage depends on, keep their objects.
        buttonsParent.GetChild(2).SetSiblingIndex(4);

        m_LeaderboardData_1 = new List<SetLeaderboradData>();
        m_LeaderboardData_Daily_1 = new List<SetLeaderboradData>();
        _obj = this;
        Debug.Log("------------>>>>>>>><<<<<<<<<<-------------    :  " + _obj);
        LeaderboardStripArray = new List<GameObject>();
    }


    /// <summary>
    /// Resets buttons 5 to 9 to the original sprite with white labels, highlights every passed
    /// image, then blackens the type label (8 for daily, 9 otherwise) and one size label (5, 6 or 7
    /// for num 1, 3 or 5). For example, lb_type 1 with num 3 leaves children 9 and 6 with black
    /// labels.
    /// </summary>
    void SwapImage(Image[] btnImage, int num)
    {
        Image img1 = buttonsParent.GetChild(5).GetComponent<Image>();
        Image img2 = buttonsParent.GetChild(6).GetComponent<Image>();
        Image img3 = buttonsParent.GetChild(7).GetComponent<Image>();
        Image img4 = buttonsParent.GetChild(8).GetComponent<Image>();
        Image img5 = buttonsParent.GetChild(9).GetComponent<Image>();
        
        img1.sprite = _btnOriginalSprite;
        img2.sprite = _btnOriginalSprite;
        img3.sprite = _btnOriginalSprite;
        img4.sprite = _btnOriginalSprite;
        img5.sprite = _btnOriginalSprite;


        // Runs after the reset so the passed images keep the highlighted sprite;
        // GetComponentsInChildren includes the button's own image.
        foreach (Image item in btnImage)
        {
            item.sprite = _btnSprite;
        }

        buttonsParent.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.white;
        buttonsParent.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.white;
        buttonsParent.GetChild(7).transform.GetChild(0).GetComponent<Text>().color = Color.white;
        buttonsParent.GetChild(8).transform.GetChild(0).GetComponent<Text>().color = Color.white;
        buttonsParent.GetChild(9).transform.GetChild(0).GetComponent<Text>().color = Color.white;


        if(lb_type==0)
        {
            img4.sprite = _btnSprite;
            buttonsParent.GetChild(8).transform.GetChild(0).GetComponent<Text>().color = Color.black;
        }
        else
        {
            img5.sprite = _btnSprite;
            buttonsParent.GetChild(9).transform.GetChild(0).GetComponent<Text>().color = Color.black;
        }

        // Any num other than 1, 3 or 5 leaves all three size labels white, though btnImage is
        // still highlighted.
        if(num==1)
        {
            buttonsParent.GetChild(5).transform.GetChild(0).GetComponent<Text>().color = Color.black;
        }
        else if(num==3)
        {
            buttonsParent.GetChild(6).transform.GetChild(0).GetComponent<Text>().color = Color.black;
        }
        else if(num==5)
        {
            buttonsParent.GetChild(7).transform.GetChild(0).GetComponent<Text>().color = Color.black;
        }
    }



    // Use this for initialization
    void Start ()
    {    
        // On the game-over scene a registered user resubmits with zero results so the server gets
        // the current record; an unregistered user is registered, and no score follows from this
        // call once registration finishes.
        if(ThirdParties.i.IsInternetAvailable() && Application.loadedLevelName=="GameOverScene")
        {
            if(PlayerPrefs.GetInt("P_REGISTEREDUSER")==1)
            {
                m_SubmitScore(0,0,0);
            }
            else
            {
                m_RegisterGamer();
            }
        }
        else
        {
            Debug.Log("*************Disable Leader board**************");
            // GameObject.Find returns only active objects, so an already hidden leaderboard stays
            // untouched.
            GameObject _leaderBoard = GameObject.Find("Leaderboard");

            if(_leaderBoard && Application.loadedLevelName=="GameOverScene")
                _leaderBoard.SetActive(false);
        }

        string level = Application.loadedLevelName;
        // Exactly one flag is set from the scene name, for example LostScene submits win 0, lost
        // 1, tie 0; unregistered players skip this.
        if(ThirdParties.i.IsInternetAvailable() && PlayerPrefs.GetInt("P_REGISTEREDUSER")==1 && (level=="WinScene" || level=="LostScene" || level=="DrawScene"))
        {
            m_SubmitScore(level=="WinScene" ? 1 : 0, level=="LostScene" ? 1 : 0, level=="DrawScene" ? 1 : 0);
        }

        // daily score submitter
        curDateTime = DateTime.Now;
        // An empty value means no date has been stored yet; storing now makes the comparison below
        // false on the first run.
        string today = PlayerPrefs.GetString("LAST_DATE");
        if(today==string.Empty)
        {            
            today = curDateTime.ToString();
            PlayerPrefs.SetString("LAST_DATE",curDateTime.ToString());
            Debug.Log("-------------XXXXXXXXXXXXXXXXXXXx----------   "+b_dateChanged);
        }
        // The string was written with the same current-culture ToString, so it parses back while
        // the device culture stays the same.
        lastDateTime = DateTime.Parse(today);
        // Only calendar dates are compared, so a stored 23:50 yesterday and a current 00:10 count
        // as a change; saving now keeps later starts on the same day from triggering again.
        if(lastDateTime.Date<curDateTime.Date) 
        {
            b_dateChanged = true;
            PlayerPrefs.SetString("LAST_DATE",curDateTime.ToString());
        }
        Debug.Log("lastDateTime  :  "+lastDateTime.DayOfYear);
	
        // DAILY_SUBMIT is set only when a daily request succeeds, but the GameManager flag is set
        // as soon as the request starts.
        if(PlayerPrefs.GetInt("DAILY_SUBMIT")==0 || b_dateChanged)
        {
            if(PlayerPrefs.GetInt("P_REGISTEREDUSER")==1 && GameManager._obj.b_isDailyscoresubmited==false) 
            {
                StartCoroutine(SubmitScoreDaily(
									0,
									0,
									0
									));
                GameManager._obj.b_isDailyscoresubmited = true;
                Debug.Log("-------------in update daily score----------   "+b_dateChanged);
            }
        }
    }
 
	
	/// <summary>
	/// Adds rows until the pool matches the longer of the two lists, for example 5 rows and 12
	/// entries give 7 new rows. This object's height then grows 33 units per entry beyond ten, so
	/// 14 entries set a height of 132; at ten or fewer the size is not changed.
	/// </summary>
	void SetGridSize()
	{
		int count = Mathf.Max(m_LeaderboardData_1.Count, m_LeaderboardData_Daily_1.Count);

        Debug.Log("count   : "+count);
		for (int i = 0; i < count; i++) 
		{
			if(LeaderboardStripArray.Count < count)
			{
				GameObject trans = Instantiate (m_strip, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;	
				// SetParent keeps world position by default, so the scale is reset to 1
				// afterwards.
				trans.transform.SetParent (_parentLeaderboardData.transform);
				trans.transform.localScale = new Vector3 (1, 1, 1);
				LeaderboardStripArray.Add (trans);
			}
		}

        RectTransform _scrollerRect = transform.GetComponent<RectTransform>();
        if (count > 10) {
            int incrementSize = count - 10;
            _scrollerRect.sizeDelta = new Vector2(0, 33 * incrementSize);
        }
	}

    /// <summary>
    /// Changes the type and redraws with the last chosen wicket value, using cached lists when
    /// present.
    /// </summary>
    public void SetTypeWiseLeaderBoard(int type)
    {
        lb_type = type;
        SetWicketWiseLeaderboard(selectedWicket);
    }

    int selectedWicket=1;
    public int maxNameLength = 12;
    
    /// <summary>
    /// Draws from memory when the global list has entries and fetches otherwise; an empty global
    /// reply therefore triggers a new fetch on every call, even with daily rows cached.
    /// </summary>
    public void SetWicketWiseLeaderboard(int num)
    {
        Debug.Log("+++++++++++++lb_type : ++++++++++++++++ "+lb_type);

        selectedWicket = num;       
        // Always highlights the child 5 button, whatever num is.
        SwapImage(buttonsParent.GetChild(5).GetComponentsInChildren<Image>(),1);

        if(m_LeaderboardData_1.Count>0)
        {
            if (lb_type == 1)
            {
                SetLeaderboardData(m_LeaderboardData_1, 1);
            }
            else 
            {
                SetLeaderboardData(m_LeaderboardData_Daily_1, 1);
            }
        }  
        else
        {
           m_GetLeaderBoard(num);
        }       
    }
    /// <summary>
    /// Writes the rank number, title-cased name and win, tie and lost counts into each row, then
    /// fills the "You" row from the matching rank record. Its level argument must be 1 for that
    /// record to be used.
    /// </summary>
    public void SetLeaderboardData(List<SetLeaderboradData> m_LeaderboardData,int level)
	{	
		SetGridSize ();

        Debug.Log("==================================XXXXXXXXXXXXXx========================== "+lb_type);

		for (int i = 0; i < m_LeaderboardData.Count; i++) 
		{
			//number
			LeaderboardStripArray [i].transform.GetChild (1).gameObject.GetComponent<Text> ().text = (i + 1).ToString ();

            string gName = ToTitleCase(m_LeaderboardData[i].s_name);

            // A 20-character name keeps its first 12 characters and gains "...", giving 15
            // characters.
            if(gName.Length > maxNameLength)
            {
                gName = gName.Remove(maxNameLength, (gName.Length - maxNameLength));
                gName+="...";
            }    
 
			//name
            LeaderboardStripArray [i].transform.GetChild (2).gameObject.GetComponent<Text> ().text = gName;

            //win
            LeaderboardStripArray[i].transform.GetChild(3).gameObject.GetComponent<Text>().text = m_LeaderboardData[i].s_win;
            LeaderboardStripArray[i].transform.GetChild(4).gameObject.GetComponent<Text>().text = m_LeaderboardData[i].s_tie;
            LeaderboardStripArray[i].transform.GetChild(5).gameObject.GetComponent<Text>().text = m_LeaderboardData[i].s_lost;
        }

		string myRank="";
        string myWin="";
        string myTie="";
        string myLost="";
	
		// For any level other than 1 the "You" row gets empty strings.
		if(level==1)
		{
            if (lb_type == 1)
            {
                myRank = rank_1_wicket.m_myRank;
                myWin = rank_1_wicket.m_myWin;
                myTie = rank_1_wicket.m_myTie;
                myLost = rank_1_wicket.m_myLost;
            }
            else 
            {
                myRank = rankDaily_1_wicket.m_myRank;                 
                myWin = rankDaily_1_wicket.m_myWin;
                myTie = rankDaily_1_wicket.m_myTie;
                myLost = rankDaily_1_wicket.m_myLost;
            }
		}

		//my rank
		youRank.transform.GetChild(0).gameObject.GetComponent<Text>().text = myRank;

        //my name
        youRank.transform.GetChild(1).gameObject.GetComponent<Text>().text = "You";

		//my score
        youRank.transform.GetChild(2).gameObject.GetComponent<Text>().text = myWin;
        
        //tie
        youRank.transform.GetChild(3).gameObject.GetComponent<Text>().text = myTie;

        //lost
        youRank.transform.GetChild(4).gameObject.GetComponent<Text>().text = myLost;

        // Showing the panel means moving it to the anchored origin; HideLeaderboard moves it back
        // to x 1100.
        if (Application.loadedLevelName == "MenuScene" || Application.loadedLevelName == "LostScene" || Application.loadedLevelName == "WinScene" || Application.loadedLevelName == "DrawScene")
        {
            GameManager._obj.b_isLeaderboardOn = true;
            ThirdParties.i.HideBanner();
            m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
         }
      }

    /// <summary>
    /// Uses the device's current culture; .NET leaves words that are entirely upper case unchanged.
    /// </summary>
    string ToTitleCase(string input)
    {
        return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input);
    }



	
	/********************/
    public void m_RegisterGamer()
    {
        StartCoroutine(RegisterUser());
    }
    
	string filterStr="Telretix";
    /// <summary>
    /// Hides the name-entry object, posts the device id and the stored player name, and on a true
    /// result saves the registered flag with the returned key and dId. On a network error or a
    /// false result nothing is stored, so the next game-over scene tries registering again.
    /// </summary>
    IEnumerator RegisterUser()
    {
        GameObject m_login = GameObject.Find("EnterName");
        if (m_login)
        {
            m_login.SetActive(false);
        }

        m_uID = SystemInfo.deviceUniqueIdentifier;
        Debug.Log("m_uID    :    " + m_uID);

        m_userName = PlayerPrefs.GetString("m_pname");
        JSONObject jsonString = new JSONObject();

        jsonString.AddField("uid", m_uID);
        jsonString.AddField("pName", m_userName);


        Debug.Log(filterStr+"jsonString--------register  : " + jsonString.ToString());
        byte[] pData = System.Text.Encoding.UTF8.GetBytes(jsonString.ToString());
        WWW request = new WWW(link_register_user, pData);

        yield return request;

        if (request.error != null)
        {
            Debug.Log(filterStr+"-------------register error--------: " + request.error);
        }

        else
        {
             Debug.Log(filterStr+"******************registration success*******************"+request.text);

             SimpleJSON.JSONNode jd = SimpleJSON.JSON.Parse(request.text);

            if(jd["result"].AsBool)
            {
                PlayerPrefs.SetInt("P_REGISTEREDUSER", 1);

                string m_key = jd["data"]["key"].Value;
                string m_did = jd["data"]["dId"].Value;

                

                PlayerPrefs.SetString("m_key",m_key);
                PlayerPrefs.SetString("m_did",m_did);
            }            
        }
    }


    /// <summary>
    /// Resets the view to daily and starts the global and daily submits together; neither waits for
    /// the other, so their replies may arrive in either order.
    /// </summary>
    public void m_SubmitScore(int win , int lost , int tie)
    {
        m_leaderboard = GameObject.Find("Leaderboard");
        selectedWicket = GameManager._obj.WICKETS_SELECTED;
        lb_type = 0;
        StartCoroutine(SubmitScore());
        StartCoroutine(SubmitScoreDaily(win,lost,tie));
    }

    /// <summary>
    /// Hashes the win argument, not the stored total, and sends daily as the string "1"; the reply
    /// body is only logged.
    /// </summary>
    IEnumerator SubmitScoreDaily(int win , int lost , int tie)
    {
        string m_hash_key = GetHashKey(win,PlayerPrefs.GetString("m_key"));
        string m_did = PlayerPrefs.GetString("m_did");
        string m_name = PlayerPrefs.GetString("m_pname");

        JSONObject jsonString = new JSONObject();

        jsonString.AddField("dId", m_did);
        jsonString.AddField("pName",m_name);		
		jsonString.AddField("win", win);
		jsonString.AddField("tie", tie);
		jsonString.AddField("lost", lost);	
        jsonString.AddField("hash", m_hash_key);	
		jsonString.AddField("daily","1");

		Debug.Log(filterStr+"  SubmitScoreDaily jsonString: " + jsonString);
        byte[] pData = System.Text.Encoding.UTF8.GetBytes(jsonString.ToString());
		WWW request = new WWW (link_update_score, pData); 

        yield return request;

        if (request.error != null)
        {
			Debug.Log(filterStr+"  update ScoreDaily error: " + request.error);
        }

        else
        {
            PlayerPrefs.SetInt("DAILY_SUBMIT", 1);
			Debug.Log(filterStr+"******************daily score update success*******************"+request.text);
        }
    }


	/// <summary>
	/// Sends the cumulative record kept by GameManager and hashes its total WIN count; the version
	/// is formatted with the invariant culture so the text does not vary by device locale.
	/// </summary>
	IEnumerator SubmitScore()
	{
		string m_hash_key = GetHashKey(GameManager._obj.m_p_record.WIN,PlayerPrefs.GetString("m_key"));
		string m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");

		
		JSONObject jsonString = new JSONObject();
		
		jsonString.AddField("dId", m_did);
		jsonString.AddField("pName",m_name);		
		jsonString.AddField("win",  GameManager._obj.m_p_record.WIN);
		jsonString.AddField("tie",  GameManager._obj.m_p_record.TIE);
		jsonString.AddField("hash", m_hash_key);	
		jsonString.AddField("lost", GameManager._obj.m_p_record.LOST);
        jsonString.AddField("p_count", GameManager._obj.m_p_record.COUNT);

        jsonString.AddField("ver", ThirdParties.i.currentVersion.ToString(System.Globalization.CultureInfo.InvariantCulture));
        jsonString.AddField("country", ThirdParties.i.COUNTRY_CODE);

        Debug.Log(filterStr+"  link_update_score jsonString: " + jsonString);
		byte[] pData = System.Text.Encoding.UTF8.GetBytes(jsonString.ToString());
		WWW request = new WWW (link_update_score, pData); 
		
		yield return request;
		
		if (request.error != null)
		{
			Debug.Log(filterStr+"  update_score   request error: " + request.error);
		}
		else
		{
			Debug.Log(filterStr+"******************score update success*******************"+request.text);
		}
	}

    public void m_GetLeaderBoard(int level)
    {
        StartCoroutine(GetLeaderBoard(level));
    }

    /// <summary>
    /// Shows a preloader, posts the stored dId and level, and hides the preloader once the request
    /// ends whether it failed or not. Only level 1 replies are stored; other levels are fetched and
    /// discarded.
    /// </summary>
    IEnumerator GetLeaderBoard(int Level)
    {
        GameManager._obj.ShowPreloader("Global Leaderboard", "Fetching Leaderboard Data");
		if(Level==1) 
		{
			m_LeaderboardData_1 = new List<SetLeaderboradData>();
		}
        
		string m_dId = PlayerPrefs.GetString("m_did");
        JSONObject jsonString = new JSONObject(JSONObject.Type.OBJECT);

        jsonString.AddField("dId", m_dId);
		jsonString.AddField("level", Level);
        

		Debug.Log(filterStr+"   link_get_leaderboard jsonString: " + jsonString);		
        byte[] pData = System.Text.Encoding.ASCII.GetBytes(jsonString.ToString());
        WWW request = new WWW(link_get_leaderboard, pData);

        yield return request;

        GameManager._obj.HidePreloader();


        if (request.error != null)
        {
			Debug.Log(filterStr+"    get_leaderboard  request error: " + request.error);
        }
        else
        {
			// Clearing both lists again means a reply replaces the rows rather than appending to
			// them.
			if(Level==1)
			{
				m_LeaderboardData_1 = new List<SetLeaderboradData>();  
                m_LeaderboardData_Daily_1 = new List<SetLeaderboradData>();
			}               
           
			Debug.Log(filterStr+"    ******************get_leaderboard success*******************"+request.text);

            SimpleJSON.JSONNode jd = SimpleJSON.JSON.Parse(request.text);			
           
           // A false result leaves both lists empty and the panel unchanged.
           if(jd["result"].AsBool)
           {                        
                int m_length = jd["data"]["leaderboard"].Count;
                TOTAL_PLAYERS = m_length;
                Debug.Log("name\t\t Score  "+m_length);

                for(int i=0; i<m_length; i++)
                {
                    string s_name = jd["data"]["leaderboard"][i]["name"].Value;
					string s_win = jd["data"]["leaderboard"][i]["win"].Value;
                    string s_lost = jd["data"]["leaderboard"][i]["lost"].Value;
                    string s_tie = jd["data"]["leaderboard"][i]["tie"].Value;

                    if (Level == 1)
                    {                        
						m_LeaderboardData_1.Add(new SetLeaderboradData(){s_name= s_name,s_win=s_win,s_tie=s_tie,s_lost=s_lost});                        
                    }                  
                }


                // The daily table is read the same way from leaderboardDaily.
                int m_lengthDaily = jd["data"]["leaderboardDaily"].Count;
                TOTAL_PLAYERS = m_length;

                for (int i = 0; i < m_lengthDaily; i++)
                {
                    string s_name = jd["data"]["leaderboardDaily"][i]["name"].Value;
                    string s_win = jd["data"]["leaderboardDaily"][i]["win"].Value;
                    string s_lost = jd["data"]["leaderboardDaily"][i]["lost"].Value;
                    string s_tie = jd["data"]["leaderboardDaily"][i]["tie"].Value;

                    if (Level == 1)
                    {
                        m_LeaderboardData_Daily_1.Add(new SetLeaderboradData() { s_name = s_name, s_win = s_win, s_lost = s_lost, s_tie = s_tie });
                    }
                }

                // The player's own rows are the first elements of position and positionDaily.
                if(Level==1)
                {
                	rank_1_wicket.m_myRank =  jd["data"]["position"][0]["rank"].Value;
		            rank_1_wicket.m_myName =  jd["data"]["position"][0]["name"].Value;
					rank_1_wicket.m_myWin =  jd["data"]["position"][0]["win"].Value;
                    rank_1_wicket.m_myTie = jd["data"]["position"][0]["tie"].Value;
                    rank_1_wicket.m_myLost = jd["data"]["position"][0]["lost"].Value;

                    rankDaily_1_wicket.m_myRank = jd["data"]["positionDaily"][0]["rank"].Value;
                    rankDaily_1_wicket.m_myName = jd["data"]["positionDaily"][0]["name"].Value;
                    rankDaily_1_wicket.m_myWin = jd["data"]["positionDaily"][0]["win"].Value;
                    rankDaily_1_wicket.m_myTie = jd["data"]["positionDaily"][0]["tie"].Value;
                    rankDaily_1_wicket.m_myLost = jd["data"]["positionDaily"][0]["lost"].Value;
                }
               

                // Layout and drawing happen only when m_leaderboard is set; otherwise the fetched
                // data stays stored for a later SetWicketWiseLeaderboard call.
                if (m_leaderboard)
                {
                	// On the game-over scene the leaderboard goes to (210, 210) in both cases;
                	// only the team leaderboard's y differs, -91 when the out-game banner flag is
                	// 1 and -50 otherwise.
                	if(Application.loadedLevelName == "GameOverScene")
                	{
                         if(replayBtn) {
                            replayBtn.GetComponent<RectTransform>().anchoredPosition = new Vector2(210.5f, 23);
                        }

                        if(ThirdParties.i.isBannerActiveOutgame==1){
                            m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(210, 210);
                            if(teamLeaderboard) {
                                teamLeaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(-220, -91);
                            }
                        }
                        else {
                            if(teamLeaderboard){
                                teamLeaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(-220, -50);
                            }
                            m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(210, 210);
                            
                        }
                	} 
                    else if (Application.loadedLevelName == "MenuScene" || Application.loadedLevelName == "LostScene" || Application.loadedLevelName == "WinScene" || Application.loadedLevelName == "DrawScene")
                    {
                        Debug.Log(">>>>>>>>>>>>>>111111111111111111<<<<<<<<<<<<<<");
                        GameManager._obj.b_isLeaderboardOn = true;
                        ThirdParties.i.HideBanner();
                        m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                    }
                    
                    // Draws the list chosen by lb_type, which m_SubmitScore set to daily.
                    if (_obj != null) 
			        {
				        if (Level == 1) 
				        {
                            if (lb_type == 1)
                            {
                                SetLeaderboardData(m_LeaderboardData_1, Level);
                            }
                            else
                            {
                                SetLeaderboardData(m_LeaderboardData_Daily_1, Level);
                            }                            
				        }
			        }				
                }                
			}
        }
    }

    /// <summary>
    /// Moves the panel off screen to x 1100, clears the open flag and restores the banner when the
    /// out-game banner flag is 1.
    /// </summary>
    public void HideLeaderboard()
    { 
        m_leaderboard.GetComponent<RectTransform>().anchoredPosition = new Vector2(1100, 0);
        GameManager._obj.b_isLeaderboardOn = false;
        Debug.Log("1111111111111111111111111111111111111111111111111111111111");

        if(ThirdParties.i.isBannerActiveOutgame==1){
            ThirdParties.i.ShowBanner();           
        }
    } 

    /// <summary>
    /// Returns the SHA-1 digest of the score text followed by the key, as 40 lowercase hex
    /// characters. An int win converts to float, and a whole value prints without decimals, so a
    /// win of 3 with key K hashes the text "3K".
    /// </summary>
    string GetHashKey(float score ,string key)
    {
        string m_data = score.ToString() + key;
        Debug.Log("m_data  :  "+score);
        System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
        byte[] buff = enc.GetBytes(m_data);
        SHA1Managed SHA1 = new SHA1Managed();
        byte[] messageDigest = SHA1.ComputeHash(buff);

        // BitConverter yields dash-separated upper-case pairs; removing the dashes and lowering
        // the case gives the plain hex form.
        string str = BitConverter.ToString(messageDigest).Replace("-", string.Empty).ToLowerInvariant();
        Debug.Log("str  :  "+str);
        return str;
    }
}
