/*
 * Keeps one sound player across scenes and plays sounds from fixed slots in gameSFX: 0 intro, 1
 * game over, 2 ball hit, 3 and 4 together for bowled, 5 six, 6 milestone and 7 crowd, so the array
 * needs at least eight sources. soundOnOff flips the saved setting, and toggleSoundButton shows
 * the matching icon and mutes or unmutes every source.
 */
using UnityEngine;



public class SoundManagaer : MonoBehaviour {
    public static SoundManagaer _obj;

    public GameObject soundHandler;
	public AudioSource[] gameSFX; 
	bool isSoundOn;

	void Awake () {
        // A second instance destroys its own object, so the first instance keeps the static
        // reference.
        if (_obj)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _obj = this;
            DontDestroyOnLoad(this);
        }

        // musicOn 0, which is also what GetInt returns when the key is unset, means sound on; 1
        // means off.
        if (PlayerPrefs.GetInt("musicOn") == 0){
		    isSoundOn = true;
		}
	}

	public void soundOnOff(){
		if(PlayerPrefs.GetInt("musicOn") == 0){
			PlayerPrefs.SetInt("musicOn", 1);
			isSoundOn = false;
		}
		else{
			PlayerPrefs.SetInt("musicOn", 0);
			isSoundOn = true;
		}		
		toggleSoundButton();

	}
	
	void EnableSoundHandler(){
		toggleSoundButton();
	}
	

	public void toggleSoundButton(){
		// With no soundHandler assigned, neither the icons nor the mute state change.
		if(soundHandler!=null){
			if(isSoundOn){
				soundHandler.transform.GetChild(0).gameObject.SetActive(true);
				soundHandler.transform.GetChild(1).gameObject.SetActive(false);
			}
			else{
				soundHandler.transform.GetChild(0).gameObject.SetActive(false);
				soundHandler.transform.GetChild(1).gameObject.SetActive(true);
			}

            for (int i = 0; i < gameSFX.Length; i++)
            {
                gameSFX[i].mute = !isSoundOn;
            }
        }
		
	}
	public void StopAllSounds ()
    {
        for (int i = 0; i < gameSFX.Length; i++)
        {
            gameSFX[i].Stop();
        }
	}
    public void StopIntroMusic()
    {
        gameSFX[0].Stop();
    }
    public void PlayIntroMusic()
    {
        gameSFX[0].Play();
    }
    public void StopGameOverMusic()
    {
        gameSFX[1].Stop();
    }
    public void PlayGameOverMusic()
    {
        gameSFX[1].Play();
    }
    public void PlayBallHitSound()
    {
        gameSFX[2].Play();
    }
    public void PlayBowledSound()
    {
        gameSFX[3].Play();
        gameSFX[4].Play();

    }

    public void PlaySixHitSound()
    {
        gameSFX[5].Play();
    }

    public void PlayMileStoneSound()
    {
        gameSFX[6].Play();
    }

    public void PlayCrowdSound()
    {
        gameSFX[7].Play();
    }



   
}
