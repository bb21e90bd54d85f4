/*
 * Wraps a native payment library for the Android build: each public method fetches the current
 * Unity activity, passes its raw JNI handle to the matching native function and, where there is a
 * result, turns the integer reply into a bool or returns it. Pay, Init and Exit also pass a
 * GameObject name and a method name, so their outcomes arrive later as messages rather than as
 * return values; YJCallBack supplies the methods named InitResult and PayResult. Pay records the
 * requested id in PayId so the callback can tell which product was bought.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class APaymentHelper
{
	/// <summary>
	/// Id of the purchase in flight; set by Pay and cleared by YJCallBack.PayResult after every
	/// reply, so only one pending purchase can be told apart at a time.
	/// </summary>
	internal static string PayId;

	/// <summary>
	/// Scene GameObject name passed to the native calls as the target for their result messages.
	/// </summary>
	internal static string CallBackGoName = "YJCallBackGo";

	[DllImport("sfunityoffline")]
	private static extern void onInit(System.IntPtr context);

	[DllImport("sfunityoffline")]
	private static extern void onInit_listener(System.IntPtr context,string gameObject,string listener);

	[DllImport("sfunityoffline")]
	private static extern void onExit(System.IntPtr context);
		
	[DllImport("sfunityoffline")]
	private static extern void onExitWithUI(System.IntPtr context,string gameObject,string runtimeScriptMethod);

	[DllImport("sfunityoffline")]
	private static extern void pay(System.IntPtr context, string id,string gameObject,string runtimeScriptMethod);

	[DllImport("sfunityoffline")]
	private static extern int isPaid(System.IntPtr context, string id);

	[DllImport("sfunityoffline")]
	private static extern void setPaid(System.IntPtr context, string id);

	[DllImport("sfunityoffline")]
	private static extern long getUserId(System.IntPtr context);

	[DllImport("sfunityoffline")]
	private static extern void viewMoreGames(System.IntPtr context);

	[DllImport("sfunityoffline")]
	private static extern int isMusicEnabled(System.IntPtr context);

	[DllImport("sfunityoffline")]
	private static extern void onPause(System.IntPtr context);

	[DllImport("sfunityoffline")]
	private static extern void onResume(System.IntPtr context);

	[DllImport("sfunityoffline")]
	private static extern void extend(System.IntPtr context, string data,string gameObject,string listener);

	/// <summary>
	/// Result codes, compared as strings against the result field of the payment reply JSON.
	/// </summary>
	public class PayResult
	{
		public const string SUCCESS = "0";
		public const string FAILURE = "1";
		public const string CANCELED = "2";
	}
		
    public static void Init()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                onInit_listener(jo.GetRawObject(), CallBackGoName, "InitResult");
            }
        }
    }

    /// <summary>
    /// PayId is stored before the native call because the outcome comes back asynchronously and
    /// PayResult reads PayId to decide how many tips to grant.
    /// </summary>
    public static void Pay(string payId)
	{
        PayId = payId;

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				pay(jo.GetRawObject(), payId, CallBackGoName,"PayResult");
			}

		}
	}

	public static void Exit()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				onExitWithUI(jo.GetRawObject(), CallBackGoName, "ExitResult");
			}

		}
	}

	/// <summary>
	/// A native reply of 1 means enabled; any other value reads as false.
	/// </summary>
	public static bool isMusicEnabled()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				return isMusicEnabled(jo.GetRawObject()) == 1;
			}
		}
	}

	public static bool isPaid(string id)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				return isPaid(jo.GetRawObject(), id) == 1;
			}
		}
	}
		
	public static void setPaid(string id)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				setPaid(jo.GetRawObject(), id);
			}
		}
	}

	public static long getUserId()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				return getUserId(jo.GetRawObject());
			}
		}
	}
}
