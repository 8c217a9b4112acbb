/*
 * Scrolls one of two team-selection columns, urTeamGrid or oppTeamGrid, one 99-unit slot at a time
 * as an endless loop of eight entries. InitTeamSelection lays the entries out from the saved index
 * and caches references. The arrow handlers then update scrollCounter, GameManager's team index
 * and PlayerPrefs, start a step that Update animates, and move the entry leaving one end of the
 * strip to the other end. Picking your team locks that team in the opponent column, and Next is
 * enabled only while the two indices differ.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
 

public class ScrollViewY : MonoBehaviour {

	/// <summary>
	/// Cached by InitTeamSelection and moved by Update, so InitTeamSelection has to run before any
	/// arrow press.
	/// </summary>
	RectTransform viewRect;
	public GameObject upArrow;
	public GameObject downArrow;
	//
	bool b_moveUp;
	/// <summary>
	/// Set by the matching arrow handler and cleared, together with b_moveUp, by Update when a step
	/// ends; each handler ignores presses while its own flag is set.
	/// </summary>
	bool b_moveDown;
	/// <summary>
	/// Signed length of the current step: -99 for up, 99 for down; Update moves the grid against
	/// its sign.
	/// </summary>
	float moveBy;
	float moveCounter;
	int TeamCount;
	GameObject oppTeamContainer;
	GameObject urTeamContainer;
	GameObject nextButton;
	/// <summary>
	/// Index, 0 to 7, of the entry in the selection slot; copied to GameManager's TeamIndex_UR or
	/// TeamIndex_OPP on every step.
	/// </summary>
	int scrollCounter;
	int upScrollCounter;

	void Start(){
	
	}

	public void InitTeamSelection(){

		scrollCounter = 0;
		viewRect = GetComponent<RectTransform>();
		urTeamContainer = GameObject.Find("urTeamGrid");
		oppTeamContainer = GameObject.Find("oppTeamGrid");

		nextButton = GameObject.Find("nextButton");
		if(transform.name == "oppTeamGrid"){
			scrollCounter = GameManager._obj.TeamIndex_OPP;	
			// Entries from scrollCounter onward sit 99 apart starting at y = 257, and the ones
			// before it are placed after the last entry as if numbered 8 and up, so the column
			// reads as a rotated loop; with scrollCounter 2, entry 2 is at 59, entry 7 at -436 and
			// entry 0 at -535.
			for(int i=scrollCounter; i<oppTeamContainer.transform.childCount;i++){
				oppTeamContainer.transform.GetChild(i).GetComponent<RectTransform>().localPosition = new Vector2(0,-43-(i*99)+300);
			}
			for(int i=0;i<scrollCounter;i++){
				oppTeamContainer.transform.GetChild(i).GetComponent<RectTransform>().localPosition = new Vector2(0,-43-((8+i)*99)+300);
			}
			// The container sits at -300 + 99 × scrollCounter, which puts the selected entry at y
			// = -43 in the parent: for scrollCounter 2, -102 + 59 = -43.
			oppTeamContainer.GetComponent<RectTransform>().localPosition = new Vector2(0,-43-(214+43)+99*scrollCounter);
		}
		if(transform.name == "urTeamGrid"){
			scrollCounter = GameManager._obj.TeamIndex_UR;
			for(int i=scrollCounter; i<urTeamContainer.transform.childCount;i++){
				urTeamContainer.transform.GetChild(i).GetComponent<RectTransform>().localPosition = new Vector2(0,-43-(i*99)+300);
			}
			for(int i=0;i<scrollCounter;i++){
				urTeamContainer.transform.GetChild(i).GetComponent<RectTransform>().localPosition = new Vector2(0,-43-((8+i)*99)+300);
			}
			urTeamContainer.GetComponent<RectTransform>().localPosition = new Vector2(0,-43-(214+43)+99*scrollCounter);
			// Only the own-team column does this, locking the chosen team out of the opponent
			// column.
			DisableOppTeam(scrollCounter);
		
		}

		// Next stays disabled while both columns point at the same index.
		if(GameManager._obj.TeamIndex_OPP == GameManager._obj.TeamIndex_UR){
			nextButton.GetComponent<Button>().interactable = false;
		}else{
			nextButton.GetComponent<Button>().interactable = true;
		}

        
	  
	
	}
	void SetScroll(){
		
	}
	void Update () {

		if(b_moveUp || b_moveDown){
			moveCounter+=11;
			// Each frame adds 11 units, so a 99-unit step ends on the ninth frame, 9 × 11 = 99;
			// that frame still applies its move below.
			if(moveCounter >= Mathf.Abs(moveBy)) {
				b_moveUp = false;
				b_moveDown = false;
				Debug.Log("scrollCounter  :  "+scrollCounter);
			}
			viewRect.localPosition = new Vector3(viewRect.localPosition.x,viewRect.localPosition.y - (11 * Mathf.Sign(moveBy)),0);   

		}       
	}
	/// <summary>
	/// Called by upArrowPressed with the index that just left the selection slot; after 0.1 seconds
	/// it drops that entry 792 units, eight slots, to the bottom of the strip.
	/// </summary>
	IEnumerator moveUpDelay(int counter){
		yield return new WaitForSeconds(0.1f);
		if(transform.name == "urTeamGrid"){
			Vector2 newPos = urTeamContainer.transform.GetChild(counter).transform.GetComponent<RectTransform>().localPosition;
			urTeamContainer.transform.GetChild(counter).transform.GetComponent<RectTransform>().localPosition = new Vector3(newPos.x,newPos.y - (99*8),0);
		}else if(transform.name == "oppTeamGrid"){
			Vector2 newPos = oppTeamContainer.transform.GetChild(counter).transform.GetComponent<RectTransform>().localPosition;
			oppTeamContainer.transform.GetChild(counter).transform.GetComponent<RectTransform>().localPosition = new Vector3(newPos.x,newPos.y - (99*8),0);
	
		}
	
	}
	public void upArrowPressed(){	
		if(!b_moveUp){
			moveCounter = 0f;
			moveBy = - 99;
			b_moveUp = true;
			if(transform.name == "urTeamGrid" &&  b_moveUp){
				// The coroutine gets the index from before the increment, so the entry scrolled
				// out is the one recycled.
				StartCoroutine(moveUpDelay(scrollCounter));
				scrollCounter = scrollCounter + 1;
				// Wraps after the eighth entry, so index 7 steps to 0.
				if(scrollCounter == 8){
					scrollCounter = 0;	
				}
				GameManager._obj.TeamIndex_UR = scrollCounter;
				// Saves the own-team index as a string; the opponent index goes to INDEX_2.
				PlayerPrefs.SetString("INDEX_1",scrollCounter.ToString());
				DisableOppTeam(GameManager._obj.TeamIndex_UR);
			}
			if(transform.name == "oppTeamGrid" && b_moveUp){
				StartCoroutine(moveUpDelay(scrollCounter));
				scrollCounter = scrollCounter + 1;
				if(scrollCounter == 8){
					scrollCounter = 0;		
				}
				GameManager._obj.TeamIndex_OPP = scrollCounter;
				PlayerPrefs.SetString("INDEX_2",scrollCounter.ToString());
			}
			if(GameManager._obj.TeamIndex_OPP == GameManager._obj.TeamIndex_UR){
				nextButton.GetComponent<Button>().interactable = false;
			}else{
				nextButton.GetComponent<Button>().interactable = true;
			}
      }
	}
	public void downArrowPressed(){
		if(!b_moveDown){
				moveCounter = 0f;
				moveBy =  99;
				b_moveDown  =true;
				if(transform.name == "urTeamGrid" &&  b_moveDown){
					Debug.Log("down  :  " + scrollCounter);
					// Before stepping down, the entry just above the slot, index scrollCounter - 1
					// or 7 when at 0, is lifted 792 units to the top of the strip at once, so it
					// is in place as the grid moves down.
					if(scrollCounter != 0 ){
						Vector2 newPos = urTeamContainer.transform.GetChild(scrollCounter-1).transform.GetComponent<RectTransform>().localPosition;
						urTeamContainer.transform.GetChild(scrollCounter-1).transform.GetComponent<RectTransform>().localPosition = new Vector3(newPos.x,newPos.y + (99*8),0);
					}else{
						Vector2 newPos = urTeamContainer.transform.GetChild(7).transform.GetComponent<RectTransform>().localPosition;
						urTeamContainer.transform.GetChild(7).transform.GetComponent<RectTransform>().localPosition = new Vector3(newPos.x,newPos.y + (99*8),0);
					}
					scrollCounter--;
					if(scrollCounter == -1){
						scrollCounter = 7;
					}
				    GameManager._obj.TeamIndex_UR = scrollCounter;
					PlayerPrefs.SetString("INDEX_1",scrollCounter.ToString());
					DisableOppTeam(GameManager._obj.TeamIndex_UR);
				}
				if(transform.name == "oppTeamGrid"){
					if(scrollCounter != 0 ){
						Vector2 newPos = oppTeamContainer.transform.GetChild(scrollCounter-1).transform.GetComponent<RectTransform>().localPosition;
						oppTeamContainer.transform.GetChild(scrollCounter-1).transform.GetComponent<RectTransform>().localPosition = new Vector3(newPos.x,newPos.y + (99*8),0);
					}else{
						Vector2 newPos = oppTeamContainer.transform.GetChild(7).transform.GetComponent<RectTransform>().localPosition;
						oppTeamContainer.transform.GetChild(7).transform.GetComponent<RectTransform>().localPosition = new Vector3(newPos.x,newPos.y + (99*8),0);
					}
					scrollCounter--;
					if(scrollCounter == -1){
						scrollCounter = 7;
					}
					GameManager._obj.TeamIndex_OPP = scrollCounter;
					PlayerPrefs.SetString("INDEX_2",scrollCounter.ToString());
				}
				Debug.Log("TeamIndex_OPP  : "+GameManager._obj.TeamIndex_OPP);
				Debug.Log("TeamIndex_UR  : "+GameManager._obj.TeamIndex_UR);
				if(GameManager._obj.TeamIndex_OPP == GameManager._obj.TeamIndex_UR){
					nextButton.GetComponent<Button>().interactable = false;
				}else{
					nextButton.GetComponent<Button>().interactable = true;
				}


			}
		}
		/// <summary>
		/// Finds entries of the opponent column by child order, not by on-screen position: the
		/// child at index is made non-interactable and its name stored as SELECTED_TEAM, and all
		/// others are made interactable.
		/// </summary>
		void DisableOppTeam(int index){
			for(int i=0; i<oppTeamContainer.transform.childCount;i++){
				if(i == index){
					GameManager._obj.SELECTED_TEAM = oppTeamContainer.transform.GetChild(i).transform.name;
					Debug.Log("Your Team Name : " + GameManager._obj.SELECTED_TEAM);
					oppTeamContainer.transform.GetChild(i).transform.GetComponent<Button>().interactable = false;
				}
				else{
					oppTeamContainer.transform.GetChild(i).transform.GetComponent<Button>().interactable = true;
				}

			  
			}
			Debug.Log("y position : "+urTeamContainer.GetComponent<RectTransform>().localPosition.y);

		}	
	}
