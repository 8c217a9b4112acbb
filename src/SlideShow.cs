/*
 * Cycles a child sprite through _sprites. Each slide tweens in to x = 0 over 0.5 seconds, holds
 * for 7 seconds and tweens out to x = 6, and then the next sprite tweens in straight away.
 * b_playForward flips on every tween, and SlideShowCompleted reads it to choose the next tween.
 */
using UnityEngine;
using DG.Tweening;

public class SlideShow : MonoBehaviour {
	public Sprite[] _sprites;

	bool b_delay;
	int index;
	int max;
	bool b_playForward = true;
	public GameObject currentObj;
	GameObject nextObj;
	// Use this for initialization
	void Start () {	
		max = _sprites.Length;
		currentObj = transform.GetChild(0).gameObject;
		ForwardTween();
	}
	public void SlideShowCompleted(GameObject currentObject){
		currentObj = currentObject;
		if(!b_playForward){
			Invoke("ReverseTween", 7.0f);
		}else{
			Invoke("ForwardTween", .0f);
		}
	}	
	void ForwardTween(){
		// index is raised before use, so the first slide shown is _sprites[1] when there are two
		// or more.
		index++;
		if(index >= max){
			index = 0;
		}
		currentObj.GetComponent<SpriteRenderer>().sprite = _sprites[index];
		b_playForward = !b_playForward;
		currentObj.transform.DOMoveX(0,0.5f,false).SetEase(Ease.Linear).OnComplete(()=>SlideShowCompleted(currentObj));
	}

	void ReverseTween(){
		b_playForward = !b_playForward;
		currentObj.transform.DOMoveX(6,0.5f,false).SetEase(Ease.Linear).OnComplete(()=>SlideShowCompleted(currentObj));
	}
	
}
