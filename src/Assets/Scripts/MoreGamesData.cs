using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MoreGamesData : MonoBehaviour  {

    public static MoreGamesData _obj;
    public GameObject m_strip;
    List<GameObject> MoreGamesStripArray;
    GameObject _mgView;
    GameObject _parentMoreGames;

    void Start ()
    {
        _obj = this;
        _parentMoreGames = GameObject.Find("MoreGamesGrid");
        MoreGamesStripArray = new List<GameObject>();

        if(ThirdParties.i.TotalNumberOfGames>0)
        {
            InitGrid();
        }
        Debug.Log("11111111111111111111");
	}

	void SetGridSize()
	{
        RectTransform _scrollerRect =  transform.GetComponent<RectTransform>();
	   
        if(ThirdParties.i.TotalNumberOfGames>5)
        {
	        int incrementSize =ThirdParties.i.TotalNumberOfGames-5;
            _scrollerRect.sizeDelta = new Vector2(0,63*incrementSize);
	    }
	}

    public void InitGrid()
    {
		SetGridSize();

        if (MoreGamesStripArray.Count == 0)
        {
            for (int i = 0; i < ThirdParties.i.TotalNumberOfGames; i++)
            {
                GameObject trans = Instantiate(m_strip, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                trans.transform.SetParent(_parentMoreGames.transform);
                trans.name = i.ToString();
                trans.transform.localScale = new Vector3(1, 1, 1);
                Button btn = trans.GetComponent<Button>();
                btn.onClick.AddListener(() =>
                {
                    OnStripClicked(btn);
                });
                MoreGamesStripArray.Add(trans);
            }

            SetMoreGamesData();
        }
    }

    private void OnStripClicked(Button strip)
    {        
        string gameNum = strip.ToString().Replace(" (UnityEngine.UI.Button)", string.Empty);

        int parsedGameNum = int.Parse(gameNum);

        Debug.Log("1111111111     :  "+gameNum);
        string _link = ThirdParties.i.moreGamesList[parsedGameNum - 1].game_link;
        ThirdParties.i.GA_LogScreen("More Games : " + ThirdParties.i.moreGamesList[parsedGameNum - 1].game_name);

        Application.OpenURL(_link);
    }

    void SetMoreGamesData()
    {
		for (int i = 0; i < MoreGamesStripArray.Count; i++)
        {
            if (ThirdParties.i.moreGamesList.Count >= i + 1)
            {
                MoreGamesStripArray[i].transform.name = ThirdParties.i.moreGamesList[i].game_no;

                if (ThirdParties.i.moreGamesList[i].image != null)
                {
                    Image[] img_temp = transform.GetChild(i).transform.GetChild(0).GetComponentsInChildren<Image>();
                    foreach (Image img in img_temp)
                    {
                        Texture2D myTexture = (Texture2D)ThirdParties.i.moreGamesList[i].image;
                        Sprite sp = Sprite.Create(myTexture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
                        img.sprite = sp;
                    }
                }

                if (ThirdParties.i.moreGamesList[i].game_name != null)
                {
                    MoreGamesStripArray[i].transform.GetChild(1).GetComponent<Text>().text = ThirdParties.i.moreGamesList[i].game_name;
                }
            }
        }
    }

    public void SetMoreGamesImage()
    {
		for (int i = 0; i < ThirdParties.i.TotalNumberOfGames; i++)
        {
            if (ThirdParties.i.moreGamesList[i].image != null && MoreGamesStripArray[i] != null)
            {
                Image[] img_temp = transform.GetChild(i).transform.GetChild(0).GetComponentsInChildren<Image>();
                foreach (Image img in img_temp)
                {
                    Texture2D myTexture = (Texture2D)ThirdParties.i.moreGamesList[i].image;
                    Sprite sp = Sprite.Create(myTexture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
                    img.sprite = sp;
                }
            }
        }
    }
}
