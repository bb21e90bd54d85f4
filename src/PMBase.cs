/*
 * A keypad puzzle: each button appends its string to m_myKey and shows it in m_ContentText, and
 * the input is compared with m_CorrectKeys ignoring case. On a match the keys stop taking input.
 * Success then runs after the PasswordRight animation, either at once when m_IsAutoSuccess is set
 * or when Btn_Right confirms it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PMBase : BagPopBase
{
    public Image[] m_ClickTriggers;
    public Text m_ContentText;
    public string m_CorrectKeys;
    public bool m_IsAutoSuccess = false;

    protected string m_myKey = string.Empty;

    protected virtual void Success()
    {
        for (int i = 0; i < m_ClickTriggers.Length; i++)
        {
            m_ClickTriggers[i].HideImage(false);
            m_ClickTriggers[i].GetComponentInChildren<Text>().HideText();
        }
        m_ContentText.HideText();
    }

    #region NGUI-Event
    public virtual void Btn_SetNum(string index)
    {
        m_myKey += index;
        m_ContentText.text = m_myKey;
        // Matching ignores case, so input "abc" matches a stored key of "AbC".
        if (m_myKey.ToLower().Equals(m_CorrectKeys.ToLower()))
        {
            for (int i = 0; i < m_ClickTriggers.Length; i++) m_ClickTriggers[i].raycastTarget = false;

            // Without auto success, the player has to press Btn_Right to finish.
            if (m_IsAutoSuccess) m_ContentText.PasswordRight().OnComplete(Success);
        }
    }

    public void Btn_Back()
    {
        // Backspace on empty input does nothing.
        if (m_myKey.Length >= 1)
        {
            m_myKey = m_myKey.Remove(m_myKey.Length - 1);
            m_ContentText.text = m_myKey;
        }
    }

    public void Btn_Clear()
    {
        m_ContentText.text = m_myKey = string.Empty;
    }

    public void Btn_Right()
    {
        // Wrong input is simply ignored: nothing resets and no feedback is given.
        if (m_myKey.ToLower().Equals(m_CorrectKeys.ToLower())) m_ContentText.PasswordRight().OnComplete(Success);
    }
    #endregion
}
