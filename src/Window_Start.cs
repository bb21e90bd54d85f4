/*
 * Drives the start screen's mission picker. Init reads which missions PlayerPrefs marks unlocked
 * (one key per MissionName, value 1) and builds two paused looping tweens that Open plays and
 * Close pauses. The next/previous buttons move m_index and call RefreshMission, which crossfades
 * the mission sprite and lock overlay. The click handler starts the shown mission only if its key
 * is 1, and the sound button flips AppConst.IsOpenSound and saves it under "Sound".
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Window_Start : WindowBase {

    public Image m_MissionImage;
    public Image m_SoundBtnImage;
    public Image m_LockImage;
    public Image m_MissionCloseLightImage;
    public Text m_MissionIndex;
    public RectTransform m_MissionIndexBgTrans;

    public Sprite[] m_MissionSprites;
    public Sprite[] m_SoundBtnSprites;

    int m_index;        //目前的关卡

    private int m_UnlockIndex;  //已解锁的关卡

    /// <summary>
    /// These ten labels bound m_index to 0–9, which is why Btn_Next and Btn_Pre wrap by 10.
    /// </summary>
    string[] m_missionTexts = new string[10] { "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ", "Ⅴ", "Ⅵ", "Ⅶ", "Ⅷ", "Ⅸ", "Ⅹ" };

    string[] m_names;

    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);

        // SetAutoKill(false) with Pause keeps both endless tweens alive so Open and Close can
        // resume and halt them repeatedly.
        m_MissionCloseLightImage.DOFade(0.5f, 3).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutBounce).SetAutoKill(false).Pause();
        m_MissionIndexBgTrans.DORotate(new Vector3(0, 0, -360), 2, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart).SetAutoKill(false).Pause();

        m_names = Enum.GetNames(typeof(MissionName));

        // Starting at 1, the last unlocked mission wins: if keys 1 and 3 hold 1, both indexes
        // become 3; if none do, m_index stays 0.
        for (int index = 1; index < m_names.Length; index++)
            if (PlayerPrefs.GetInt(m_names[index], 0) == 1)
                m_UnlockIndex = m_index = index;

        RefreshMission();

        if (AppConst.IsOpenSound)
            m_SoundBtnImage.sprite = m_SoundBtnSprites[0];
        else
            m_SoundBtnImage.sprite = m_SoundBtnSprites[1];
    }

    public override void Open()
    {
        // The paused tweens built in Init resume here.
        m_MissionCloseLightImage.DOPlayForward();
        m_MissionIndexBgTrans.DOPlayForward();

        base.Open();
    }

    public override void Close()
    {
        base.Close();
        m_MissionCloseLightImage.DOPause();
        m_MissionIndexBgTrans.DOPause();
    }

    public void RefreshMission()
    {
        m_MissionIndex.text = m_missionTexts[m_index];

        // Locked missions get a grey tint, a visible lock and no raycasts, so the mission image
        // cannot be clicked.
        if (PlayerPrefs.GetInt(m_names[m_index], 0) == 0)
        {
            m_MissionImage.raycastTarget = false;

            // The sprite swap waits until the fade to black finishes, so it reads m_index at that
            // moment, not when the tween began.
            m_MissionImage.DOColor(Color.black, 0.1f).SetEase(Ease.Flash).OnComplete(() =>
            {
                m_MissionImage.sprite = m_MissionSprites[m_index];
                m_MissionImage.DOColor(new Color(0.4f, 0.4f, 0.4f, 1), 0.1f).SetEase(Ease.Flash);

                m_LockImage.DOFade(1, 0.1f).SetEase(Ease.Flash);
            });

        }
        else
        {
            m_MissionImage.raycastTarget = true;

            m_MissionImage.DOColor(Color.black, 0.1f).SetEase(Ease.Flash).OnComplete(() =>
            {
                m_MissionImage.sprite = m_MissionSprites[m_index];
                m_MissionImage.DOColor(Color.white, 0.1f).SetEase(Ease.Flash);

                m_LockImage.DOFade(0, 0.1f).SetEase(Ease.Flash);
            });

        }
    }

    /// <summary>
    /// 解锁关卡
    /// </summary>
    public void UnLockMission(int MissionIndex)
    {
        m_UnlockIndex = m_index = MissionIndex;
        RefreshMission();
    }

    public void Btn_MissionClick()
    {
        SoundManager.Instance.PlayButtonEffect();

        if (PlayerPrefs.GetInt(m_names[m_index], 0) == 0)//未解锁，不允许使用
            return;

        GameManager.Instance.StartMission((MissionName)m_index);
    }

    public void Btn_Next()
    {
        // DOComplete finishes any running crossfade first, so its callback swaps the sprite before
        // the index moves.
        m_MissionImage.DOComplete();
        // Wraps forward: from 9, ++ gives 10 and 10 % 10 is 0.
        m_index = (++m_index) % 10;
        RefreshMission();

        SoundManager.Instance.PlayButtonEffect();
    }

    public void Btn_Pre()
    {
        m_MissionImage.DOComplete();
        // Adding 10 keeps the remainder non-negative: from 0, -1 + 10 is 9.
        m_index = (--m_index + 10) % 10;
        RefreshMission();

        SoundManager.Instance.PlayButtonEffect();
    }

    public void Btn_StoreClick()
    {
        SoundManager.Instance.PlayButtonEffect();
        WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
    }

    public void Btn_SoundClick()
    {
        SoundManager.Instance.PlayButtonEffect();

        // Sprite 0 marks sound on and sprite 1 marks it off, matching Init.
        if (AppConst.IsOpenSound)//关闭
        {
            AppConst.IsOpenSound = false;
            m_SoundBtnImage.sprite = m_SoundBtnSprites[1];
            SoundManager.Instance.Stop();

            PlayerPrefs.SetInt("Sound", 0);
        }
        else//打开
        {
            AppConst.IsOpenSound = true;
            m_SoundBtnImage.sprite = m_SoundBtnSprites[0];
            SoundManager.Instance.PlayMainBGM();

            PlayerPrefs.SetInt("Sound", 1);
        }

    }


    public void Btn_UnLockMission()
    {
        string[] names = Enum.GetNames(typeof(MissionName));
        // Every mission key is set to 1, but the shown lock state changes only when RefreshMission
        // next runs.
        foreach (string name in names)
            PlayerPrefs.SetInt(name, 1);
    }

    public void Btn_LockMission()
    {
        // DeleteAll also erases the "Sound" key, so the current setting is written back, and
        // Mission1 is left as the only unlocked mission.
        PlayerPrefs.DeleteAll();

        PlayerPrefs.SetInt(MissionName.Mission1.ToString(), 1);
        PlayerPrefs.SetInt("Sound", AppConst.IsOpenSound ? 1 : 0);

    }

}
