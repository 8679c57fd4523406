/*
 * When its scene starts, asks the Android activity to hide ads. The static isCancelClick flag is
 * not read or written in this class.
 */
using UnityEngine;

public class temp : MonoBehaviour {
	public static bool isCancelClick;
	void Start () {
		using (AndroidJavaClass activityClass=new AndroidJavaClass ("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject activity=activityClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				activity.Call("hideAds",new object[]{true});
				
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
