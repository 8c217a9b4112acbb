/*
 * Scores a hit ball by the name of the first trigger zone it enters. It updates runs, the six and
 * four streak counters on PlayerController and the related achievement checks, then plays a
 * 1-second hit animation on that zone. The object removes itself 2 seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallhitController : MonoBehaviour
{
	private GameObject _collider;
	
	void Start ()
	{
		Destroy (gameObject, 2f);
	}

	void OnTriggerEnter2D(Collider2D _col){
		// Disabling this collider on the first contact means a ball scores at most once, even if
		// it passes through several zones.
		transform.GetComponent<Collider2D> ().enabled = false;
		
		// A six resets the four streak and a four resets the six streak; the incremented count
		// goes to the hat-trick check, so the third six in a row passes 3.
		if(_col.transform.name == "Six"){
			PlayerController._obj.ShowFireWorks();
			PlayerController._obj.FOUR_COUNT = 0;

			PlayerController._obj.UpdateScore(6, 0);
			SoundManagaer._obj.PlaySixHitSound();
			PlayerController._obj.SIX_COUNT++;

			GameManager._obj.ACH_HattrickSix(PlayerController._obj.SIX_COUNT);
			GameManager._obj.ACH_25Sixes();

		}else if(_col.transform.name == "Four"){
			PlayerController._obj.SIX_COUNT = 0;
			
			PlayerController._obj.UpdateScore(4, 0);
			SoundManagaer._obj.PlaySixHitSound();
			PlayerController._obj.FOUR_COUNT++;

			GameManager._obj.ACH_HattrickFour(PlayerController._obj.FOUR_COUNT);		
			GameManager._obj.ACH_25Fours();

		}else if(_col.transform.name == "Three"){
			// Ones, twos and threes break both streaks.
			PlayerController._obj.FOUR_COUNT = 0;
			PlayerController._obj.SIX_COUNT = 0;
			
			PlayerController._obj.UpdateScore(3, 0);
		}else if(_col.transform.name == "Two"){
			PlayerController._obj.FOUR_COUNT = 0;
			PlayerController._obj.SIX_COUNT = 0;
			
			PlayerController._obj.UpdateScore(2, 0);
		}else if(_col.transform.name == "One"){
			PlayerController._obj.FOUR_COUNT = 0;
			PlayerController._obj.SIX_COUNT = 0;
			
			PlayerController._obj.UpdateScore(1, 0);
		}

		// Stumps gets the hit animation here but no score from this class.
		if (_col.transform.name == "Six" || _col.transform.name == "Four" || _col.transform.name == "Three" || _col.transform.name == "Two" || _col.transform.name == "One" || _col.transform.name == "Stumps") {
			_collider = _col.gameObject;
			_collider.GetComponent<Animator> ().SetBool ("normal", false);
			_collider.GetComponent<Animator> ().SetBool ("hit", true);
			Invoke("BackToNormal",1f);
		}
	}

	void BackToNormal(){
		_collider.GetComponent<Animator> ().SetBool ("hit", false);
		_collider.GetComponent<Animator> ().SetBool ("normal", true);
		
	}
}
