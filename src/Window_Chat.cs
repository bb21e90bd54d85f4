/*
 * Plays a dialogue as a series of lines, each with a speaker name, an optional portrait on one of
 * two sides, and text typed out character by character. OpenWindow stores the data and an optional
 * finish callback, waits one frame in DelayStart, then SetContentText shows the first line. Each
 * Btn_ContentClick either completes the typing or moves to the next line, and after the last line
 * it closes the window. Close resets all visuals and runs the finish callback once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System;

public class Window_Chat : WindowBase
{
    /// <summary>
    /// Indexes 0 and 1 are used, one per side of the conversation.
    /// </summary>
    public Image[] m_ChacaterImages;
    public Text[] m_ChacaterNames;
    public Text m_ContentText;
    public RectTransform m_CursorTrans;

    RectTransform[] m_ChacaterNameBgTrans;
    RectTransform m_ContentTextTrans;

    ChatDatas m_datas;
    float m_NameBgHeight;
    int m_nowIndex = 0;
    bool m_isTypeWord = false;
    /// <summary>
    /// Seconds of typing per character.
    /// </summary>
    float m_PerWordSpeed = 0.1f;
    int m_chacaterIndex = 1;//当前对话者索引
    bool m_isBegin = false;//防止未显示又完成打字
    Action m_FinishedCallBack;

    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);
        m_ContentTextTrans = m_ContentText.rectTransform;
        m_ChacaterNameBgTrans = new RectTransform[m_ChacaterNames.Length];
        for (int i = 0; i < m_ChacaterNames.Length; i++)
            m_ChacaterNameBgTrans[i] = m_ChacaterNames[i].rectTransform.parent as RectTransform;
        // The cursor bob loop is built paused and kept alive; OpenWindow plays it and Close pauses
        // it.
        m_CursorTrans.DOAnchorPosY(-80, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetAutoKill(false).Pause();
        m_NameBgHeight = m_ChacaterNameBgTrans[0].sizeDelta.y;
    }

    /// <summary>
    /// 打开对话面板
    /// </summary>
    /// <param name="datas"></param>
    public void OpenWindow(ChatDatas datas,Action FinishedCallBack = null)
    {
        if (!gameObject.activeInHierarchy)
            Open();
        m_FinishedCallBack = FinishedCallBack;
        // With no lines the window closes at once, and Close still runs the callback stored just
        // above.
        if (datas.m_NPCChatData.Length == 0)
        {
            WindowManager.Instance.CloseWindow(WindowName.Window_Chat);
            return;
        }
        m_CursorTrans.DOPlayForward();
        m_datas = datas;
        m_nowIndex = 0;
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// 设置对话数据
    /// </summary>
    void SetContentText()
    {
        ChatData info = m_datas.m_NPCChatData[m_nowIndex];
        string name = LanguageManager.Instance.GetText( m_datas.m_NPCNamesId[info.m_NPCIndex]);
        //如果此对话者不显示图片
        if (info.m_NPCIndex >= m_datas.m_NPCSprites.Length)
        {
            // A speaker with no portrait gets the name in slot 0; both portraits fade out and the
            // name backgrounds shrink to the text width with no padding.
            m_ChacaterNames[0].text = name;
            m_ChacaterNames[1].text = string.Empty;
            for (int i = 0; i < m_ChacaterImages.Length; i++)
            {
                m_ChacaterImages[i].DOKill();
                m_ChacaterImages[i].DOFade(0, 0.5f);
                m_ChacaterNameBgTrans[i].DOSizeDelta(new Vector2(m_ChacaterNames[i].preferredWidth, m_NameBgHeight), 0.25f);
            }
            m_chacaterIndex = 1;
        }
        else
        {
            // The side flips only when the name differs from the one already on it: one speaker
            // talking twice stays put, while speakers A, B, A use sides 1, 0, 1.
            if (!m_ChacaterNames[m_chacaterIndex].text.Equals(name))//说话者不同时交换index
                m_chacaterIndex = 1 - m_chacaterIndex;
            m_ChacaterNames[m_chacaterIndex].text = name;
            for (int i = 0; i < m_ChacaterImages.Length; i++)
                m_ChacaterImages[i].DOKill();
            m_ChacaterNameBgTrans[m_chacaterIndex].DOKill();
            m_ChacaterImages[m_chacaterIndex].sprite = m_datas.m_NPCSprites[info.m_NPCIndex];
            m_ChacaterImages[m_chacaterIndex].DOColor(Color.white, 0.5f);
            m_ChacaterImages[m_chacaterIndex].SetNativeSize();
            //非当前说话者变灰
            if (m_ChacaterImages[1 - m_chacaterIndex].sprite != null)
                m_ChacaterImages[1 - m_chacaterIndex].DOColor(Color.grey, 0.5f);

            // Adds 40 units of padding around the name.
            float width = m_ChacaterNames[m_chacaterIndex].preferredWidth + 40;
            m_ChacaterNameBgTrans[m_chacaterIndex].DOSizeDelta(new Vector2(width, m_ChacaterNameBgTrans[m_chacaterIndex].sizeDelta.y), 0.25f);
        }

        m_ContentText.text = string.Empty;
        string ContentText = LanguageManager.Instance.GetText(info.m_NPCTextId);
        // Typing time scales with length: 30 characters at 0.1 seconds each take 3 seconds, and
        // the flag clears when the tween completes.
        m_ContentText.DOText(ContentText, m_PerWordSpeed * ContentText.Length, true).OnComplete(() => m_isTypeWord = false);
        m_isTypeWord = true;

        // The index now points at the next line to show.
        m_nowIndex += 1;

    }

    public override void Close()
    {
        for (int i = 0; i < m_ChacaterImages.Length; i++)
        {
            m_ChacaterImages[i].DOKill();
            m_ChacaterNameBgTrans[i].DOKill();
            m_ChacaterImages[i].color = new Color(1, 1, 1, 0);
            m_ChacaterImages[i].sprite = null;
            m_ChacaterNameBgTrans[i].sizeDelta = new Vector2(0, m_ChacaterNameBgTrans[i].sizeDelta.y);
            m_ChacaterNames[i].text = string.Empty;
        }
        m_ContentText.text = string.Empty;
        m_datas = null;
        m_chacaterIndex = 1;
        m_nowIndex = 0;
        m_CursorTrans.DOPause();

        m_isBegin = false;
        base.Close();

        // The callback is cleared before it runs, so a callback that opens a new dialogue with its
        // own callback keeps that one.
        if(m_FinishedCallBack != null)
        {
            Action callBack = m_FinishedCallBack;
            m_FinishedCallBack = null;
            callBack();
        }
    }

    #region CallBack
    /// <summary>
    /// 点击对话框回调
    /// </summary>
    public void Btn_ContentClick()
    {
        if (!m_isBegin)
            return;
        if (m_isTypeWord)
        {
            // Completing the typing tween shows the full text and, through its completion handler,
            // clears m_isTypeWord, so the next click advances.
            m_ContentText.DOComplete();
            return;
        }
        if (m_nowIndex >= m_datas.m_NPCChatData.Length)
        {
            WindowManager.Instance.CloseWindow(WindowName.Window_Chat);
            return;
        }
        SetContentText();
    }
    #endregion

    IEnumerator DelayStart()
    {
        // Waits one frame before the first line is shown.
        yield return 0;
        SetContentText();
        m_isBegin = true;
    }
}
