/*
 * Plays looping background music on the main menu and one-shot sound effects that other code
 * requests by setting static flags. Update handles is_sound2 on its own first. It then checks
 * isButtonClick, isCoin and isPlayerDeath in that order and plays at most one of them per frame. A
 * flag is cleared only when the saved "muzic" preference equals 1.
 */
using UnityEngine;

public class SoundHandler:MonoBehaviour
{

	public AudioClip Bg;

	public AudioClip ButtonClip;

	public AudioClip ButtonClick;

	public AudioClip Coin;

	public AudioClip PlayerDeath;
		
	public static bool isButtonClick;
	
	public static bool isCoin;
		
	public static bool isPlayerDeath;

	private bool isMusicChecked;
	
	private AudioSource event_Source;

    public static bool is_sound2 = false;

	public static int muzic = 1;

	void Start () 
	{
		// On first run the preference is stored as 1. Otherwise the static muzic is loaded from
		// it, and a value of 0 silences the attached AudioSource.
		if(!PlayerPrefs.HasKey ("muzic"))
			PlayerPrefs.SetInt("muzic",1);
		else muzic = PlayerPrefs.GetInt("muzic");
		if (muzic==0)
				audio.volume = 0f;
	}

	void Update () 
	{
        if (is_sound2)
        {
            is_sound2 = false;
            SoundControl();
        }

		// isMusicChecked is cleared on each level load, so the menu music check runs on the first
		// frame after every load.
		if(!isMusicChecked)
		{
			isMusicChecked = true;
			CheckMenuMusic();
		}
		else if(isButtonClick)
		{
			if(PlayerPrefs.HasKey("muzic") && PlayerPrefs.GetInt("muzic") == 1)
			{
				isButtonClick = false;
				audio.PlayOneShot(ButtonClick, 1f);
			}
				
		}
		else if(isCoin)
		{
			if(PlayerPrefs.HasKey("muzic") && PlayerPrefs.GetInt("muzic") == 1)
			{
				isCoin = false;
				audio.PlayOneShot(Coin, 1f);
			}
				
		}
		else if(isPlayerDeath)
		{
			if(PlayerPrefs.HasKey("muzic") && PlayerPrefs.GetInt("muzic") == 1)
			{
				isPlayerDeath = false;
				audio.PlayOneShot(PlayerDeath, 1f);
			}
				
		}
	}

	void CheckMenuMusic ()
	{
        if (Application.loadedLevelName == "MainMenu")
        {
            // Comparing the clip first keeps the music from restarting when Bg is already playing
            // as the menu reloads.
            if (audio.clip != Bg)
            {
                audio.clip = Bg;
                audio.loop = true;
                audio.Play();
            }
        }

	}

	void SoundControl()
	{
		if(PlayerPrefs.HasKey("muzic") && PlayerPrefs.GetInt("muzic") == 1)
		{
			audio.PlayOneShot(ButtonClip);
		}
	}
	void OnLevelWasLoaded ()
	{
		isMusicChecked = false;
	}
}
