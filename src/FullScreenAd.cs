/*
 * Shows at most one full-screen promotion per GameManager session, taking the next image from
 * ThirdParties' promo list and rotating through the list with a FULL_COUNT index kept in
 * PlayerPrefs. Start loads the chosen image as a sprite, and ShowAds runs half a second later to
 * scale the panel in and advance the index. The Yes handler opens the store page of the promo just
 * shown, and both Yes and No shrink the panel away.
 */
using UnityEngine ;
using DG.Tweening ;
using UnityEngine.UI;


public class FullScreenAd : MonoBehaviour {
    
	public Image gameIcon;
	public static FullScreenAd _instance = null;
	public GameObject FullScreenAdd ;

	void Start () {

		_instance = this;
		if(ThirdParties.i.isPromoAdActive==0){
			return;
		}

		Debug.Log("ThirdParties.i.fullscreenPromoList    :    "  + ThirdParties.i.fullscreenPromoList.Count) ;
		// Resets the stored index when the list has shrunk since it was saved, so the lookups
		// below stay in range.
		if(PlayerPrefs.GetInt("FULL_COUNT")>=ThirdParties.i.fullscreenPromoList.Count){
			PlayerPrefs.SetInt("FULL_COUNT",0);
		}

		if(GameManager._obj.b_fullScreenGameShown == false && ThirdParties.i.IsInternetAvailable() && ThirdParties.i.fullscreenPromoList.Count>0 && PlayerPrefs.GetInt("P_REGISTEREDUSER")==1){

			// FULL_COUNT still points at the promo about to be shown; ShowAds advances it only
			// afterwards.
			if(ThirdParties.i.fullscreenPromoList[PlayerPrefs.GetInt("FULL_COUNT")].image!=null){
				GameManager._obj.b_fullScreenGameShown = true;
				Texture2D texture = (Texture2D) ThirdParties.i.fullscreenPromoList[PlayerPrefs.GetInt("FULL_COUNT")].image ;
				Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height),new Vector2(0.5f,0.5f));
				gameIcon.sprite = sprite;
				Invoke("ShowAds",0.5f);

			}
		}

	}
	public void ShowAds(){
			transform.GetComponent<RectTransform>().DOScale(new Vector2(1f,1f),0.1f).SetEase(Ease.OutCubic);
		// Advances and wraps the index: with three promos, showing index 2 stores 3, which equals
		// the count and becomes 0.
		PlayerPrefs.SetInt("FULL_COUNT",PlayerPrefs.GetInt("FULL_COUNT")+1);
		if(PlayerPrefs.GetInt("FULL_COUNT")==ThirdParties.i.fullscreenPromoList.Count){
			PlayerPrefs.SetInt("FULL_COUNT",0);
		}
		FullScreenAdd.SetActive(true);
		GameManager._obj.b_isFullScreenOn = true;
	}

	public void HideAdds(){
		
		GameManager._obj.b_isFullScreenOn = false;
		
		if(FullScreenAdd){
			FullScreenAdd.SetActive(false);
		}		
	}

	public void OnClickNo(){
		Debug.Log("-----No Clicked-----");
		ThirdParties.i.GA_LogScreen ("FULL SCREEN GAME AD NO") ;
			transform.GetComponent<RectTransform>().DOScale(new Vector2(0f,0f),0.2f).SetEase(Ease.InQuad);
	}
	public void OnClickYes(){
		
		ThirdParties.i.GA_LogScreen ("FULL SCREEN GAME AD YES") ;

		PlayerPrefs.SetInt("ADS_CLICKED",1);
		// ShowAds has already advanced the stored index, so the promo on screen is the previous
		// entry; a value of 0 means the index wrapped, so the last entry was the one shown.
		if(PlayerPrefs.GetInt("FULL_COUNT")>0){
			Application.OpenURL("market://details?id="+ThirdParties.i.fullscreenPromoList[PlayerPrefs.GetInt("FULL_COUNT")-1].pkg_id);
		}else{
			Application.OpenURL("market://details?id="+ThirdParties.i.fullscreenPromoList[ThirdParties.i.fullscreenPromoList.Count-1].pkg_id);
		}
			transform.GetComponent<RectTransform>().DOScale(new Vector2(0f,0f),0.25f).SetEase(Ease.InQuad);
	}

}
