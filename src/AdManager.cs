/*
 * Counts seconds toward an ad cooldown: StartTimer shows the banner and runs the Timer coroutine,
 * which calls ShowAd whenever the counter reaches AppConst.NormalAdCd, and StopTimer removes the
 * banner and halts the count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager Instance { get; private set; }
    private bool m_IsInit;
    Action handleFinished;
    Action handleFailed;

    IEnumerator Timer()
    {
        while (true)
        {
            m_NormalTimer++;
            if (m_NormalTimer >= AppConst.NormalAdCd)
                ShowAd();
            yield return new WaitForSeconds(1);
        }
    }

    public void Init()
    {
        Instance = this;
        m_IsInit = true;
    }
    public bool IsRewardAdReady()
    {
        return false;
    }
    int m_NormalTimer;
    public void StartTimer()
    {
        if (AppConst.IsBuyAd) return;
        ShowBanner();
        // Stopping by name first keeps repeated calls from running two timers at once.
        StopCoroutine("Timer");
        // Seeding the counter at the cooldown makes the first tick reach it, so ShowAd runs at
        // once and resets the count to 0.
        m_NormalTimer = AppConst.NormalAdCd;
        StartCoroutine("Timer");
    }

    public void StopTimer()
    {
        RemoveBanner();
        StopCoroutine("Timer");
    }

    public void ShowAd()
    {
        handleFinished = handleFailed = null;
        m_NormalTimer = 0;
    }

    public void ShowRewardAd(Action Finished= null)
    {
        handleFinished = Finished;
        handleFailed = null;
    }

    public void ShowBanner()
    {
    }

    public void RemoveBanner()
    {
    }
}
