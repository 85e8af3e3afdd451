/*
 * Bridges to a native Android plugin for toasts, dialogs, sharing, the camera and notifications.
 * The first instance to wake becomes inst, survives scene loads and hands the plugin the current
 * Unity activity; later copies destroy themselves. Each call does nothing while the plugin class
 * is null.
 */
using UnityEngine;

public class NativeFeatues : MonoBehaviour
{
    public static NativeFeatues inst;

    /// <summary>
    /// Static, so it outlives instances; only the first instance's Awake sets it.
    /// </summary>
    private static AndroidJavaClass nativeJavaClass = null;

    private void Awake()
    {
        if (inst == null)
        {
            inst = this;
            DontDestroyOnLoad(gameObject);
            nativeJavaClass = new AndroidJavaClass("ozgurgorgulu.unitydeviceinfoplugin.Native");
            nativeJavaClass.CallStatic("SetContext", new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity"));
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ShowShortToast(string mes)
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("ShowToast", mes, false);
        }
    }

    /// <summary>
    /// The bool passed to ShowToast is true here and false in ShowShortToast.
    /// </summary>
    public void ShowLongToast(string mes)
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("ShowToast", mes, true);
        }
    }

    public void ShowAlertDialog()
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("ShowAlertDialog", "This is alert dialog title.", "Sample message", "Dismiss", true);
        }
    }

    public void Share()
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("Share", "This is shared text.", "Example share intent");
        }
    }

    public void OpenCamera()
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("OpenCamera");
        }
    }

    public void SendNotification()
    {
        if (nativeJavaClass != null)
        {
            nativeJavaClass.CallStatic("SendNotification", "Notification title", "Notification content");
        }
    }
}
