/*
 * Registers the player's name with a score server and manages the name-entry panel in the menu.
 * Start decides whether to show the panel, register a stored name at once, or only display the
 * welcome text, and it may fetch a server list of replacement words. ContinueGame cleans the
 * entered name, saves it under m_pname and starts registration. A successful registration stores
 * the server's key and dId in PlayerPrefs and then starts the score requests, which read those
 * values back. The panel is shown by anchoring it at the origin and hidden by moving it to
 * 10000,10000.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System ;
using SimpleJSON ;

public class RegesterUserScreen : MonoBehaviour {



	public  static 	RegesterUserScreen Instance = null ;

	void Start () {
		
			Instance = this;


		Debug.Log("Is player registered  :  "+PlayerPrefs.GetInt("P_REGISTEREDUSER"));


		if(GameManager._obj.b_editName==false){
			if (Application.loadedLevelName == "MenuScene")
			{
				if (GameManager._obj.m_isBadWordsFetched == false && ThirdParties.i.IsInternetAvailable())
                {
                    StartCoroutine(GetBadwordsList());
                }


				// An unregistered player with a stored name longer than two characters is
				// registered without the panel; otherwise the entry panel is brought on screen.
				if(PlayerPrefs.GetInt("P_REGISTEREDUSER")==0){
					if( PlayerPrefs.GetString("m_pname").Length>2){
						m_userName = GameManager._obj.m_userName = PlayerPrefs.GetString("m_pname");
						m_RegisterGamer();
					}else{
						transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,0f) ;
					}
				}else{
					ShowUserName();
					transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(10000f,10000f) ;
				}

			}

			else if(ThirdParties.i.IsInternetAvailable() && PlayerPrefs.GetInt("P_REGISTEREDUSER")==0 && PlayerPrefs.GetString("m_pname").Length>2){
				m_RegisterGamer();
			}


		}
	}


    /// <summary>
    /// Downloads JSON holding parallel Badwords and Naughtywords arrays and appends each pair whose
    /// first word is not already listed, so both lists stay index-aligned for ContinueGame. The
    /// fetched flag is set only when the server list is non-empty, so an error or an empty list
    /// lets the next menu Start fetch again.
    /// </summary>
    private IEnumerator GetBadwordsList(){

       WWW _www = new WWW("http://www.gamesite.example/0mobile/badwords/bn.json");
            yield return _www;

        if (_www.error != null){
            Debug.Log("Errror  bad words data   :  "+_www.error) ;
        }else if (_www != null){
            JSONNode jd = JSON.Parse(_www.text);

            Debug.Log("Success  bad words data   :  "+jd.ToString()) ;

            if(jd["Badwords"].Count>0){

                GameManager._obj.m_isBadWordsFetched = true ;

                for (int i = 0; i < jd["Badwords"].Count; i++)
                {
                    if(BadWords.IndexOf((string)jd["Badwords"][i])==-1){
                        BadWords.Add((string)jd["Badwords"][i]);
                        mildWords.Add((string)jd["Naughtywords"][i]);
                    }
                        
                }
            

            }


        }

    }
	/// <summary>
	/// Reads the saved name rather than the field, title-cases it and cuts it at maxNameLength with
	/// two dots, then reveals the edit button and the welcome text.
	/// </summary>
	private void ShowUserName(){
		if (Application.loadedLevelName == "MenuScene")
		{
			string userName = ToTitleCase(PlayerPrefs.GetString("m_pname"));

			if(userName.Length>GameManager._obj.maxNameLength ){
				userName=userName.Remove(GameManager._obj.maxNameLength , userName.Length- GameManager._obj.maxNameLength );
				userName +="..";
			}

			WelcomeText.GetComponent<Text>().text = "   Welcome, " + userName ;
			EditButn.SetActive(true);
			WelcomeText.SetActive(true);

		}
	}


	/// <summary>
	/// Opening and closing the panel is mirrored in GameManager's m_isEnterNameOn.
	/// </summary>
	public void HideEnterNameBg(){
		GameManager._obj.m_isEnterNameOn = false;
		transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(10000f,10000f) ;
	}


	public void EditName(){
		GameManager._obj.m_isEnterNameOn = true;
		CancelBtn.SetActive(true);
		transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,0f) ;
	}

	private string ToTitleCase(string input) {

		return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(input);
	}

	string filterStr = "Reg User" ;

	/// <summary>
	/// Entries pair by index with mildWords, so both lists must keep the same length and order;
	/// matching in ContinueGame is case-sensitive against the lower-cased name that InputBox
	/// stores.
	/// </summary>
	List<string> BadWords   = new List<string>() { "shit", "fuck",  "asshole",  "bitches",  "bitch",  "cunt",  "cock", "nigger",  "bastard",  "faggot",  "suck",
												  "dick",  "crap",  "blows", "fag" , "ass" , "gay", "chut", "choot", "lund", "land"}  ;


    List<string> mildWords = new List<string>() { "shoot", "fool",  "animal",  "dogs",  "dog",  "corn",  "rooster", "newbie",  "plaster",  "piglet",  "rock",
												      "deck",  "rap",  "shows", "pig" , "donkey" , "happy", "bhut", "bhoot", "leaf", "leaf"}  ;

    public void ContinueGame(){

        EditButn.SetActive(true);
        GameManager._obj.b_editName = false;

        WelcomeText.SetActive(true);


		string m_userName  = GameManager._obj.m_userName;
		// Only the first listed word found in the name is replaced, together with all its
		// occurrences, so a longer entry placed before a shorter one it contains takes precedence.
		for (int i = 0; i < BadWords.Count; i++) {
			if(m_userName.Contains(BadWords[i])){
				string badWord = BadWords[i];
				Debug.Log("********************************************" + m_userName);
				m_userName = m_userName.Replace(badWord, mildWords[i]);
				int spaceCount = 0;
				// Strips leading spaces and tabs one at a time; s is stepped back after each
				// Remove so that the character now at the same index is checked, and the loop
				// stops at the first other character.
				for (int s = 0; s < m_userName.Length; s++) {
					if(m_userName[s] == ' ' || m_userName[s]=='\t' ){
						spaceCount++;
						m_userName = m_userName.Remove(s, 1);
						s--;
						Debug.Log("*************Spacecccc****************** :  " + spaceCount);
					}else{
						break;
					}
				}

				// Three or more leading blanks turn the whole name into "???".
				if(spaceCount>=3){
					m_userName = "???";
				}
				Debug.Log("<<<<<<<----------    name string   ------->>>>>>>>>>>>>>>>>>>> :  " + m_userName);
				break;
			}

		}


		// The same leading-blank strip runs on every path, so names containing no listed word are
		// cleaned as well.
		int spaceCountAfter = 0;
		for (int s = 0; s < m_userName.Length; s++) {
			if(m_userName[s] == ' ' || m_userName[s]=='\t' ){
				spaceCountAfter++;
				m_userName = m_userName.Remove(s, 1);
				s--;
				Debug.Log("*************Spacecccc****************** :  " + spaceCountAfter);
			}else{
				break;
			}
		}
		
		if(spaceCountAfter>=3){
			m_userName = "???";
		}
		



		// The cleaned name goes to GameManager, this field and PlayerPrefs before ShowUserName and
		// m_RegisterGamer run, because they read it from the saved name and from the field.
		GameManager._obj.m_userName = m_userName;
		this.m_userName = GameManager._obj.m_userName;

		transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(10000f,10000f) ;


        PlayerPrefs.SetString("m_pname",GameManager._obj.m_userName) ;

        ShowUserName();

        GameManager._obj.b_editName = false;


        m_RegisterGamer();
        

        // This cut applies only to the local copy, which shadows the field, so the stored and
        // registered name keeps its full length; the text set here replaces what ShowUserName
        // wrote, using three dots.
        if(m_userName.Length>GameManager._obj.maxNameLength ){
			m_userName=m_userName.Remove(GameManager._obj.maxNameLength , m_userName.Length- GameManager._obj.maxNameLength );
			m_userName +="...";
        }


        WelcomeText.GetComponent<Text>().text = "Welcome "+ m_userName;

  

	}
	private string m_uID ;

	public string m_userName ;

	public string link_register_user ;

	public string link_update_score ;

	public GameObject EditButn ;

	public GameObject WelcomeText ;

	public GameObject CancelBtn;

	/// <summary>
	/// Starts both submissions at once; each reads m_key, m_did and m_pname from PlayerPrefs before
	/// its first yield.
	/// </summary>
	public void m_SubmitScore(){

        
	StartCoroutine(SubmitScore(1));
	StartCoroutine(SubmitScoreDaily("1",0 , "0"));

	}



	/// <summary>
	/// Hashes the score's text followed by the key, encoded as ASCII, with SHA-1 and returns 40
	/// lower-case hex digits without dashes. Both callers pass 0, so the result changes only with
	/// the stored key.
	/// </summary>
	private string GetHashKey(float score , string key){

		string m_data = score.ToString() + key ;

		Debug.Log("m_data  :  "+score.ToString());

		var encoding = new System.Text.ASCIIEncoding();
		var sha1   = new SHA1Managed();
		var buffer = encoding.GetBytes(m_data);
		var hash   = sha1.ComputeHash(buffer);
		var str    = System.BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
		Debug.Log("str  :  "+str );

		return str ;
	}


	/// <summary>
	/// Posts a daily entry with zero results and the hash; success sets DAILY_SUBMIT, and an error
	/// is only logged.
	/// </summary>
	private IEnumerator SubmitScoreDaily(string level ,int score,string balls){

		string m_hash_key = GetHashKey(0f,PlayerPrefs.GetString("m_key")) ;
		string  m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");

		JSONObject jsonString = new JSONObject ();


		jsonString.AddField ("dId", m_did);
		jsonString.AddField("pName" , m_name );
		jsonString.AddField ("win", 0);
		jsonString.AddField ("tie", 0);
		
		jsonString.AddField ("hash", m_hash_key);
		jsonString.AddField ("daily", "1");
		jsonString.AddField ("lost", 0);
		
		


		Debug.Log(filterStr +"  SubmitScoreDaily jsonString: " + jsonString);

		byte[] data = System.Text.Encoding.UTF8.GetBytes (jsonString.ToString ());

		WWW request = new WWW(link_update_score, data);
		yield return request;

		if (request.error != null) {
			Debug.Log(filterStr +"  update ScoreDaily error: " + request.error);
		} else {

			PlayerPrefs.SetInt("DAILY_SUBMIT",1);
			Debug.Log(filterStr +"******************daily score update success*******************" + request.text); 
		}
	}




	/// <summary>
	/// Posts zero results plus the client version, formatted with the invariant culture, and the
	/// country code. When the reply's getScore is true, the returned win, tie, lost and count
	/// replace GameManager's record and are saved through DemoEasySQLiteDynamicController.
	/// </summary>
	private IEnumerator SubmitScore(int  level){
		
		string m_hash_key = GetHashKey(0f , PlayerPrefs.GetString("m_key")) ;
		string  m_did = PlayerPrefs.GetString("m_did");
		string m_name = PlayerPrefs.GetString("m_pname");
		
		Debug.Log("hash  :  "+m_hash_key );
		

		JSONObject jsonString = new JSONObject ();


		jsonString.AddField ("dId", m_did);
		jsonString.AddField("pName" , m_name );
		jsonString.AddField ("win", 0);
		jsonString.AddField ("tie", 0);

		jsonString.AddField ("hash", m_hash_key);
		jsonString.AddField ("lost", 0);

        jsonString.AddField("p_count", 0);


        jsonString.AddField("ver", ThirdParties.i.currentVersion.ToString(CultureInfo.InvariantCulture)) ;
		jsonString.AddField("country" , ThirdParties.i.COUNTRY_CODE ) ;

		Debug.Log(filterStr +"  link_update_score jsonString: " + jsonString);


		byte[] data = System.Text.Encoding.UTF8.GetBytes (jsonString.ToString ());


		WWW request = new WWW(link_update_score, data);
		yield return request;
		
		if (request.error != null) {
			Debug.Log(filterStr +"  update_score   request error: " + request.error);
		} else {
			
			Debug.Log(filterStr +"******************score update success*******************" + request.text); 

			JSONNode jd = JSON.Parse(request.text); 
			if(jd["getScore"].AsBool){

				GameManager._obj.m_p_record.WIN = jd["win"].AsInt ;
				GameManager._obj.m_p_record.TIE = jd["tie"].AsInt ;
				GameManager._obj.m_p_record.LOST = jd["lost"].AsInt ;
				GameManager._obj.m_p_record.COUNT = jd["count"].AsInt ;
	
				DemoEasySQLiteDynamicController.Instance.UpdateRecord(GameManager._obj.m_p_record.WIN, GameManager._obj.m_p_record.TIE, GameManager._obj.m_p_record.LOST,GameManager._obj.m_p_record.COUNT);

			}

		}
	}

	public void m_RegisterGamer(){
        StartCoroutine (RegisterUser ());
	}
	/// <summary>
	/// Sends the device's unique identifier together with the m_userName field.
	/// </summary>
	private IEnumerator RegisterUser(){

        m_uID = SystemInfo.deviceUniqueIdentifier;

		JSONObject jsonString = new JSONObject ();
		jsonString.AddField ("uid", m_uID);
		jsonString.AddField ("pName", m_userName);

	
		Debug.Log(filterStr +"jsonString--------register  : " + jsonString.ToString ());

		byte[] data = System.Text.Encoding.UTF8.GetBytes (jsonString.ToString ());

		WWW request = new WWW(link_register_user, data);
		yield return request;
		
		


		if (request.error != null) {
			Debug.Log(filterStr +"-------------register error--------: " + request.error);
		} else {
			
			Debug.Log(filterStr +"******************registration success*******************" + request.text); 


			JSONNode jd = JSON.Parse(request.text) ;
			// The key and dId are saved before m_SubmitScore because both submission coroutines
			// read them from PlayerPrefs as soon as they start. A false result or a request error
			// leaves P_REGISTEREDUSER unset, so a later Start can try again.
			if(jd["result"].AsBool){
				PlayerPrefs.SetInt("P_REGISTEREDUSER",1);

                string m_key = jd["data"]["key"].Value ;
				string m_did = jd["data"]["dId"].Value ;


				PlayerPrefs.SetString("m_key",m_key) ;
				PlayerPrefs.SetString("m_did",m_did) ;

				transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(10000f,10000f) ;

				m_SubmitScore() ;
			}
		}
	}



}
