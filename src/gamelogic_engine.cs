/*
 * Persistent controller that drives ads and an exit prompt by calling methods on the static ctx
 * object of an Android activity class. Awake hides ads, initializes the interstitial and sticky
 * state, and starts a coroutine that fetches the interstitial interval and sticky setting from the
 * activity. show_fulladscounter is only reset here, never raised. When it equals the fetched
 * interval, Update requests an interstitial, and once it next reaches 1 it may show the sticky ad.
 * OnGUI draws the exit prompt while is_show_prompt is set.
 */
using UnityEngine;
using System.Collections;

public class gamelogic_engine : MonoBehaviour {

  
    /// <summary>
    /// Interstitial interval fetched from the activity. While it is 0, the interstitial check in
    /// Update never fires.
    /// </summary>
    public static int full_ads_counter;
    static public GUISkin ads_skin;
    public static string AppID;
    public static bool isShare = false;
	public static bool is_menu = false;
	public static bool is_menu_close = false;


	public Texture txt_bg;
	public Texture txt_back;
	public Texture txt_exit;
	public Texture _txt_rateus;
	public Texture txt_exit_text;
	public Texture txt_icon;


    public static int _CheckSound;

    public static int show_fulladscounter = 0;
	public static bool isStickyShow = false;
	public static int fullAds_counter;
	public static int sticky_counter;
	/// <summary>
	/// Sticky setting fetched from the activity. Only a value of 1 lets Update show the sticky ad.
	/// </summary>
	public static int is_show_sticky = 0;



	/// <summary>
	/// Flipped after each interstitial request, so successive requests pass false, true, false and
	/// so on.
	/// </summary>
	bool is_alternate_ads=false;
	public static bool static_sticky=false;
	public static bool is_active_menu=false;
	public static bool is_show_prompt=false;
	void Awake() {
		// Set this script not to be destroyed as it will control ads across all scenes
		// It will only be destroyed when the app is fully terminated
		DontDestroyOnLoad(this);
		using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("hideAds",new object[]{true});
				
			}
		}
		using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("IntializeIntertital");
				
			}
		}
		using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("setStickeez",new object[]{0});
				
			}
		}
		// The coroutine is started by name so that it can stop and restart itself by that same
		// name.
		StartCoroutine ("wait_ads_counter");
    }


	void Start ()
    {
        ads_skin = Resources.Load("New GUISkin") as GUISkin;
        AppID = "YOUR_APP_ID";

        using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("set_AppId",new object[]{AppID});

			}
		}
        // If the FirstTimeEntry key exists, the main menu scene loads at once. Otherwise the
        // current scene stays.
        if (PlayerPrefs.HasKey("FirstTimeEntry"))
        {
			Application.LoadLevel ("MainMenu");
        }

    }
	
	// Update is called once per frame
	void Update () {

		// Example: with an interval of 3, when the counter reaches 3 an interstitial is requested,
		// the counter returns to 0 and static_sticky arms the sticky step.
		if (show_fulladscounter == full_ads_counter && full_ads_counter != 0)
		{
						static_sticky = true;
						show_fulladscounter = 0;

						showfullAds ();
		}




		// Clearing static_sticky makes the sticky ad show only once per interstitial cycle instead
		// of on every frame while the counter stays at 1.
		if(show_fulladscounter == 1 &&  static_sticky && is_show_sticky==1)
        {
			static_sticky=false;

			using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
			{
				using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
				{
					activity.Call("showStickeez");
					
				}
			}			
		    isStickyShow = true;
        }


    }
	void OnGUI()
	{
		if (is_show_prompt) {
			draw_exit_prompt ();
		}

		
    }

    void draw_exit_prompt()
    {
		GUI.skin = ads_skin;

		GUI.DrawTexture (new Rect (0, 0,Screen.width,Screen.height), txt_bg);

		// Rects are scaled from an 800x480 layout, so x = 170 on a 1600-wide screen becomes 340.
		// The results of the first two buttons are ignored, so they serve only as pictures.
		GUI.Button (new Rect (Screen.width*170f/800, Screen.height*10f/480, Screen.width*460f/800, Screen.height*60f/480), txt_exit_text);
		GUI.Button (new Rect (Screen.width*250f/800, Screen.height*60f/480, Screen.width*300f/800, Screen.height*300f/480), txt_icon);
		if(GUI.Button (new Rect (Screen.width*9.5f/800, Screen.height*360f/480, Screen.width*247f/800, Screen.height*82f/480), txt_exit))
		{
			using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
			{
				using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
				{
					
					activity.Call("exit_Activity");
				}
			}
		}
			
		// The three bottom buttons are spaced 267 layout units apart.
		if (GUI.Button (new Rect (Screen.width*(9.5f+267)/800, Screen.height*360f/480, Screen.width*247f/800, Screen.height*82f/480), _txt_rateus)) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=actiongames.games.hho");
		}
		
		if (GUI.Button (new Rect (Screen.width*(9.5f+534)/800, Screen.height*360f/480, Screen.width*247f/800, Screen.height*82f/480), txt_back)) {
			// Back hides the prompt and sets is_active_menu for other code to read.
			is_show_prompt=false;
			is_active_menu=true;
		}
		// Resetting the skin keeps ads_skin from applying to later GUI drawing.
		GUI.skin = null;
    }
	
	
	
	
	IEnumerator wait_ads_counter()
	{
		  yield return new WaitForSeconds(1);
		
		using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				full_ads_counter=activity.Call<int>("getInterval");
				
			}
		}
		using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				is_show_sticky=activity.Call<int>("getStickyShow");
				
			}
		}

					// A fetched interval of 0 restarts the coroutine, so it fetches again after
					// another one-second wait until it gets a nonzero value.
					if(full_ads_counter == 0 )
					{
						StopCoroutine ("wait_ads_counter");
						StartCoroutine ("wait_ads_counter");
					}
	}

	void showfullAds()
	{
	  using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("loadInterstital",is_alternate_ads);
				is_alternate_ads=!is_alternate_ads;
			}
		}
	}
}
