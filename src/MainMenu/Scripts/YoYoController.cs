using UnityEngine;
using UnityEngine.UI;

public class YoYoController : MonoBehaviour
{
	public static YoYoController _obj;
	public Image yoyoImage;

	void Awake()
	{
		_obj = this;
	}

	void Start()
	{
		GetTextureForYoYo();
	}

	//show the fetched yoyo promo game's image
	public void GetTextureForYoYo()
	{
		int counter = ThirdParties.i.showYoyoCounter;
		if (ThirdParties.i.YoYoActive == 0 || counter >= ThirdParties.i.yoyoGamesList.Count || ThirdParties.i.yoyoGamesList[counter].image == null)
			return;

		Texture2D texture = (Texture2D)ThirdParties.i.yoyoGamesList[counter].image;
		yoyoImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		Debug.Log("YoYo game shown : " + ThirdParties.i.yoyoGamesList[counter].game_Name);
	}
}
