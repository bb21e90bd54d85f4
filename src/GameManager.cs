/*
 * Starts the game: creates the shared managers, opens the start window, and moves between the
 * start screen and missions. State is kept in PlayerPrefs as mission unlock flags keyed by enum
 * name, the sound setting and a one-time install timestamp.
 */
using UnityEngine;
using System;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// 实例
    /// </summary>
    public static GameManager Instance { get; private set; }
    public WindowManager m_WindowManager { get; private set; }
    public MissionManager m_MissionManager { get; private set; }
    public UIRoot m_UIRoot { get; private set; }
    public Window_Start m_WindowStart { get; private set; }

    private void Start()
    {
        Instance = this;
        Application.runInBackground = true;

        //SDK回调
        new GameObject(APaymentHelper.CallBackGoName).AddComponent<YJCallBack>();
        PlayerPrefs.SetInt(MissionName.Mission1.ToString(), 1);
        // This is read before SoundManager.Init below, because Init plays the main music only when
        // the flag is on; a stored 0 means off, and any other value or a missing key means on.
        AppConst.IsOpenSound = PlayerPrefs.GetInt("Sound", 1) == 0 ? false : true;

        // Written only on first run, as whole seconds since 1970 in decimal text.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("InstallTime")))
        {
            var StartDate = new DateTime(1970, 1, 1);
            var EndDate = DateTime.Now;
            var Time = EndDate - TimeZone.CurrentTimeZone.ToLocalTime(StartDate);
            long ts = (long)Time.TotalSeconds;
            PlayerPrefs.SetString("InstallTime", ts.ToString());
        }

        // MissionManager.Init reads m_UIRoot through GameManager.Instance, so both Instance and
        // this lookup must be set before it.
        m_UIRoot = GameObject.Find("UIRoot").GetComponent<UIRoot>();
        gameObject.AddComponent<LanguageManager>().Init();
        gameObject.AddComponent<CoroutineManager>().Init();
        gameObject.AddComponent<AdManager>().Init();
        gameObject.AddComponent<SoundManager>().Init();
        m_WindowManager = gameObject.AddComponent<WindowManager>();
        m_MissionManager = gameObject.AddComponent<MissionManager>();
        
        m_UIRoot.Init();
        m_WindowManager.Init();
        m_MissionManager.Init();

        m_WindowStart = m_WindowManager.OpenWindow<Window_Start>(WindowName.Window_Start);
    }

    public void GoNext()
    {
        // The next mission is the enum's underlying value plus one; when no member has that value,
        // as after the last mission, the player goes back to the start screen.
        MissionName NextMission = (MissionName)((int)m_MissionManager.m_MissionNow.m_MissionName + 1);
        if (Enum.IsDefined(typeof(MissionName), NextMission))
        {
            PlayerPrefs.SetInt(NextMission.ToString(), 1);
            m_WindowStart.UnLockMission((int)NextMission);
            m_UIRoot.NewMission(NextMission);
        }
        else
            BackToStart();
    }

    public void StartMission(MissionName name)
    {
        m_MissionManager.OpenMission<MissionBase>(name);
        m_WindowManager.CloseWindow(WindowName.Window_Start);
        m_UIRoot.MissionStart();
        SoundManager.Instance.PlayGameBGM();
    }

    public void BackToStart()
    {
        // Requires an open mission, because CloseMissionNow dereferences it.
        m_MissionManager.CloseMissionNow();
        m_WindowManager.OpenWindow<Window_Start>(WindowName.Window_Start);
        m_WindowManager.CloseWindow(WindowName.Window_Bag);
        m_UIRoot.BackToStart();
        SoundManager.Instance.PlayMainBGM();
    }
    private void OnApplicationQuit()
    {
        APaymentHelper.Exit();
    }
}
