/*
 * Shows up to five stars for a score in one wickets mode: the first N children are activated, and
 * every Image in the rest gets emptyStarSprite. With b_animatedStars the mode and score come from
 * GameManager, otherwise from num_wickets and its saved PlayerPrefs value.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarController : MonoBehaviour {
    public int num_wickets;
	int stars_achieved;
    int[] tempArray;
    public Sprite emptyStarSprite;
    public bool b_animatedStars;

    // Use this for initialization
    void Start () {
        if (b_animatedStars)
        {
            num_wickets = GameManager._obj.WICKETS_SELECTED;
        }
        tempArray =new  int [5];
        stars_achieved = GetStarCount();
        for (int i = 0; i < 5; i++)
        {
            if (i <= stars_achieved-1) {
                transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                Image[] renderers = transform.GetChild(i).gameObject.GetComponentsInChildren<Image>();

                foreach (Image renderer in renderers)
                {
                    renderer.sprite = emptyStarSprite;
                }
            }
        }
    }


    int GetStarCount(){
        int tempScore = 0;
        if (!b_animatedStars)
        {
            tempScore = PlayerPrefs.GetInt("wickets_" + num_wickets);
        }
        else
        {
            tempScore = GameManager._obj.GAME_SCORE;
           
        }


        // Only 1, 3 and 5 wickets select a threshold table; any other count keeps the zero-filled
        // array from Start, which every score meets.
        if (num_wickets == 1)
        {
            tempArray = GameManager._obj.WICKET_STAR_1;
        }
        else if (num_wickets == 3)
        {
            tempArray = GameManager._obj.WICKET_STAR_3;
        }
        else if (num_wickets == 5)
        {
            tempArray = GameManager._obj.WICKET_STAR_5;
        }

        // The count is one more than the index of the last threshold the score reaches, so a
        // positive score below the first still earns 1 star and a score of 0 earns none; with
        // thresholds 10, 20, 30, 40, 50, a score of 25 gives 2.
        int star = 1;
        for (int i = 0; i < 5 ; i++){
            if(tempScore >= tempArray[i])
            {
                star = i+1;
            }
        }
        if(star > 5)
        {
            star = 5;
        }
        if (tempScore == 0)
        {
            star = 0;
        }
        Debug.Log("num_wickets  :  "+ num_wickets +"   stars   :  "+ star);


        return star;


    }
}
