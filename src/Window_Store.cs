/*
 * Store window with two limited offers that starts purchases. The first-buy offer is hidden once
 * it is saved as bought. The timed offer lasts one day from the first recorded install time: Init
 * works out the seconds left, FixedUpdate counts them down and shows them, and Btn_Buy hands the
 * product id to APaymentHelper.Pay.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//商店
public class Window_Store : WindowBase
{
    public Text m_TimeText;
    public GameObject m_FirstBuyGo;
    public GameObject m_TimeBuyGo;

    int m_LeaveTime;
    
    //实例化
    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);

        if (PlayerPrefs.GetInt("BuyFirstProduct", 0) == 1)
            m_FirstBuyGo.SetActive(false);

        if (PlayerPrefs.GetInt("BuyOutOfDateTimeProduct", 0) == 1)
            m_TimeBuyGo.SetActive(false);
        else
        {
            // The Unix epoch shifted into local time, so now holds seconds since the epoch by the
            // local clock.
            System.DateTime nowTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long now = (long)(System.DateTime.Now - nowTime).TotalSeconds;
            long target = long.Parse(PlayerPrefs.GetString("InstallTime", "0"));
            if (target == 0)
            {
                target = now;
                PlayerPrefs.SetString("InstallTime", now.ToString());
            }

            // Seconds left of the one-day offer; for example, an install 3600 s ago gives 86400 −
            // 3600 = 82800.
            m_LeaveTime = 86400 - (int)(now - target);
            if (m_LeaveTime <= 0)
                m_TimeBuyGo.SetActive(false);
        }
    }

    private void FixedUpdate()
    {
        if (m_TimeBuyGo.activeInHierarchy)
        {
            // Subtracts the seconds since the app started, so 82800 read 60 s into the run shows
            // 22:59:00.
            int leaveTime = (int)(m_LeaveTime - Time.realtimeSinceStartup);
            if (leaveTime <= 0)
            {
                PlayerPrefs.SetInt("BuyOutOfDateTimeProduct", 1);
                m_TimeBuyGo.SetActive(false);
            }
            else
            {
                System.TimeSpan show = new System.TimeSpan(0, 0, 0, leaveTime);
                m_TimeText.text = string.Format("{0:hh\\:mm\\:ss}", show);
            }
        }
    }

    public void Btn_Buy(string id)
    {
        SoundManager.Instance.PlayButtonEffect();

        APaymentHelper.Pay(id);
    }
}
