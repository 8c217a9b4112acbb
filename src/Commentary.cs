/*
 * Rolls a random chase scenario and types it one character at a time across the commentary text
 * lines, after setting flag images for both teams. SetTargetToChase writes the target into
 * GameManager._obj, rebuilds the five lines of textPrint, clears the text fields and starts
 * TypeText on a repeating timer. TypeText walks counter and lineCount through those lines and
 * cancels itself after the last one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Commentary : MonoBehaviour {
	
	public List<Text> commentaryTexts;
	int counter = 0;
    char[] value;
    int lineCount;
    public List<Sprite> flagsSprite;
    public List<GameObject> flagSprite;

    /// <summary>
    /// Every entry is replaced in SetTargetToChase before it is shown.
    /// </summary>
    private string[] textPrint = { "India have won the toss and elected to bat first.",
                                                 "India have scored 285/5." , 
                                                 "nbbfckjbjdbc dbjcdjcbn cnjhcjncndkcjkccdc dc." ,
                                                 " mcb kzxc khkcnopa saskdkaf nKncka ksfjkfsfd.",
												" mcb kzxc khkcnopa saskdkaf nKncka ksfjkfsfd." };
	/// <summary>
	/// Same order as ButtonHandler's list, so TeamIndex_UR and TeamIndex_OPP pick matching codes.
	/// </summary>
	List<string> teamName = new List<string>{"IND", "AUS", "PAK","SL","ENG","SA","NZ","WI"};
	void Start ()
	{
	}

	public void SetTargetToChase(){
		counter = 0;
		lineCount = 0;

		// Upper bounds are exclusive: opponent wickets fall between 4 and 10, and the player's
		// remaining wickets between 2 and 5.
		GameManager._obj.oppTeamWickets = UnityEngine.Random.Range (4, 11);

		GameManager._obj.WICKETS_SELECTED = UnityEngine.Random.Range (2, 6);
		int runs = 100;

		int wickets = GameManager._obj.WICKETS_SELECTED;
		int targetScore = 0;
		if (wickets == 2) {
			targetScore = UnityEngine.Random.Range (30, 50);
			runs = UnityEngine.Random.Range(200, 230);
		} else if (wickets == 3) {
			targetScore = UnityEngine.Random.Range (40, 65);
			runs = UnityEngine.Random.Range(190, 230);
		} else if (wickets == 4) {
			targetScore = UnityEngine.Random.Range (55, 80);
			runs = UnityEngine.Random.Range(170, 200);
		} else if (wickets == 5) {
			targetScore = UnityEngine.Random.Range (100, 110);
			runs = UnityEngine.Random.Range(140, 180);
		}

		GameManager._obj.TOTAL_TARGET_SCORE = runs + targetScore;
		GameManager._obj.TARGET_SCORE = targetScore;

		// The opponent total is one less than TOTAL_TARGET_SCORE, so reaching the total wins.
		// Example: 3 wickets, runs 200 and target 50 give 249 for the opponent, "200/7", "needs 50
		// runs to win" and "with 3 wickets remaining".
		textPrint[0] = teamName[GameManager._obj.TeamIndex_OPP ] +  ": " + (GameManager._obj.TOTAL_TARGET_SCORE - 1).ToString() + "/" + GameManager._obj.oppTeamWickets.ToString();
		textPrint[1] = teamName[GameManager._obj.TeamIndex_UR ] + ": " + runs.ToString () + "/" + (10 - GameManager._obj.WICKETS_SELECTED).ToString ();
		textPrint[2] = teamName[GameManager._obj.TeamIndex_UR ] + " needs " + targetScore.ToString () + " runs to win";
		textPrint[3] = "with " + GameManager._obj.WICKETS_SELECTED.ToString () + " wickets remaining";
		textPrint[4] = "All The Best!";
		
		for (int i = 0; i < commentaryTexts.Count; i++) {
			commentaryTexts[i].text = string.Empty;
		}

		SetFlag ();

		print("GameManager._obj.TOTAL_TARGET_SCORE  :  " + GameManager._obj.TOTAL_TARGET_SCORE);
		print("GameManager._obj.TARGET_SCORE  :  " + GameManager._obj.TARGET_SCORE);
		value = textPrint[0].ToCharArray();
		// Typing starts after 1 second and adds one character every 0.05 seconds.
		InvokeRepeating("TypeText", 1f, 0.05f);

	}
    
    void SetFlag() {
        // flagSprite entries 0, 1 and 2 each need Image children; the first shows the opponent's
        // flag and the other two show the player's.
        Image[] image = flagSprite[0].gameObject.GetComponentsInChildren<Image>();
        foreach (Image flagImage in image) {
            flagImage.sprite = flagsSprite[GameManager._obj.TeamIndex_OPP];
        }

        Image[] image_1 = flagSprite[1].gameObject.GetComponentsInChildren<Image>();
        foreach (Image flagImage in image_1) {
            flagImage.sprite = flagsSprite[GameManager._obj.TeamIndex_UR];
        }

        Image[] image_2 = flagSprite[2].gameObject.GetComponentsInChildren<Image>();
        foreach (Image flagImage in image_2) {
            flagImage.sprite = flagsSprite[GameManager._obj.TeamIndex_UR];
        }
    }

    void TypeText() {
		
		// commentaryTexts needs at least five entries, one for each textPrint line.
		commentaryTexts[lineCount].text = commentaryTexts[lineCount].text + value[counter];
		// After a line's last character, counter resets and the next line's characters load; once
		// all five lines are done, the repeat is cancelled.
		if (counter < value.Length -1) {
            counter++;
        }
        else   
        {
            counter = 0;
			lineCount ++;
			if(lineCount == textPrint.Length){
				CancelInvoke("TypeText");
			}else{
            	value = textPrint[lineCount].ToCharArray();
			}
        }
    }
}
