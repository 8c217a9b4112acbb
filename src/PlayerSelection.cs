/*
 * Shows the batter for the chosen team. Awake maps GameManager's SELECTED_TEAM codes IND, PAK,
 * AUS, ENG, NZ, SA, SL and WI to players entries 0 to 7 and activates that entry. Any other code
 * activates none.
 */
using UnityEngine;

public class PlayerSelection : MonoBehaviour {
	
	public GameObject[] players ;
	void Awake () {
		
		if(GameManager._obj.SELECTED_TEAM == "IND")
		{
						players[0].SetActive(true);
		}
		else if(GameManager._obj.SELECTED_TEAM == "PAK")
		{
						players[1].SetActive(true);
		}
		else if(GameManager._obj.SELECTED_TEAM == "AUS")
		{
						players[2].SetActive(true);
		}
		else if(GameManager._obj.SELECTED_TEAM == "ENG")
		{
						players[3].SetActive(true);
		}
		else if(GameManager._obj.SELECTED_TEAM == "NZ")
		{
						players[4].SetActive(true);
		}
		else if(GameManager._obj.SELECTED_TEAM == "SA")
		{
						players[5].SetActive(true);
		}
		else if(GameManager._obj.SELECTED_TEAM == "SL")
		{
						players[6].SetActive(true);
		}
		else if(GameManager._obj.SELECTED_TEAM == "WI")
		{
						players[7].SetActive(true);
		}
	}
	
}
