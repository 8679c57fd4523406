/*
 * On scene start, takes the Android activity held in a Java class's static "ctx" field and calls
 * its "hideStickeez" method.
 */
using UnityEngine;

public class test : MonoBehaviour {

    public static bool isHideSticky;

    void Start () {

        // The using blocks release the JNI references to the Java class and the activity once the
        // call returns.
        using (AndroidJavaClass appCls = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
        {
            using (AndroidJavaObject activity = appCls.GetStatic<AndroidJavaObject>("ctx"))
            {
                activity.Call("hideStickeez");
            }
        }
    }
}
