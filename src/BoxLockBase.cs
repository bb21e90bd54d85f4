/*
 * A rotating combination lock for a box. Each click advances one wheel, slides its strip with
 * DOTween and updates its digit text. When the joined wheel values equal m_CorrectKey, the wheels
 * stop taking input and PasswordSuccess runs once the last slide ends, showing the open box and
 * closing the pop.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BoxLockBase : BagPopBase
{
    public Image m_BoxCloseImage;
    public Image m_BoxOpenImage;
    public Image m_BoxLockImage;
    public Image[] m_ItemTriggers;
    public Text[] m_BoxLockTexts;
    public RectTransform[] m_ContentTrans;
    public GameObject m_PasswordGo;
    //按指定顺序排列
    public string m_CorrectKey;

    [HideInInspector]
    public bool m_IsPasswordOver;
    [HideInInspector]
    public int m_NumCount;
    [HideInInspector]
    public int[] m_myKey;
    [HideInInspector]
    public float m_ItemSpace;
    [HideInInspector]
    public string[] m_ChooseNum;

    /// <summary>
    /// Runs as the completion callback of the final wheel tween, so the box visibly opens only
    /// after the last digit has settled.
    /// </summary>
    protected virtual void PasswordSuccess()
    {
        m_BoxCloseImage.HideImage();
        m_BoxOpenImage.ShowImage();
        m_BoxLockImage.HideImage(false);
        for (int i = 0; i < m_BoxLockTexts.Length; i++) m_BoxLockTexts[i].HideText();
        m_IsPasswordOver = true;
        UIRoot.Instance.ClosePop();
    }

    #region NGUI-Event
    public void Btn_OpenPasswords()
    {
        // Registers the hide action with UIRoot before showing the panel, so closing the pop also
        // hides the password panel.
        UIRoot.Instance.OpenPop(() => m_PasswordGo.SetActive(false));
        m_PasswordGo.SetActive(true);
    }

    public void Btn_PasswordItemClick(int index)
    {
        // The prefix increment is applied before the modulo, so the value wraps within 0 to
        // m_NumCount-1; with m_NumCount 10, a wheel at 9 goes to 0.
        m_myKey[index] = ++m_myKey[index] % m_NumCount;
        // Finishing any running slide first keeps a fast second click from starting out of a
        // half-finished position.
        m_ContentTrans[index].DOComplete();
        // Target Y is m_ItemSpace*(m_NumCount-2*value); with spacing 50, count 10 and value 3, the
        // strip moves to 50*(10-6)=200.
        Tweener tweener = m_ContentTrans[index].DOAnchorPosY(m_ItemSpace * (m_NumCount - m_myKey[index] * 2), 0.1f);
        m_BoxLockTexts[index].text = m_ChooseNum[m_myKey[index]];

        // The wheel values are joined as decimal text, so wheels at 1,2,3 yield "123" for
        // comparison with m_CorrectKey.
        string temp = string.Empty; for (int i = 0; i < m_BoxLockTexts.Length; i++) temp += m_myKey[i];
        if (temp.Equals(m_CorrectKey))
        {
            // Turning off raycasts on every trigger freezes the solved combination while the
            // success tween is still running.
            for (int i = 0; i < m_ItemTriggers.Length; i++) m_ItemTriggers[i].raycastTarget = false;
            tweener.OnComplete(PasswordSuccess);
        }
    }

    public void Btn_PasswordOver()
    {
        // Only a solved lock lets this button close the pop.
        if (m_IsPasswordOver) UIRoot.Instance.ClosePop();
    }
    #endregion
}
