/*
 * A four-wheel music lock. Each click turns one wheel a fifth of a circle and advances its value
 * modulo 5. When the joined values equal m_key, the wheels lock, the corner pieces slide out, the
 * mission's lock opens, and a tip image becomes clickable that puts a Tip item into the bag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Pop9_MusicLock : PopBase
{
    public Image[] m_PasswordTriggers;
    public RectTransform[] m_PasswordTrans;
    public Image m_TipImage;
    public Sprite m_TipSprite;
    public Sprite m_TipBigSprite;
    public Image m_mTipImage;
    public Image m_mOpenImage;
    public Image m_mLockTrigger;
    public RectTransform[] m_CornerTtrans;
    public Mission9 m_Mission;
    private int[] m_myKey = new int[4];
    private string m_key = "2341";

    public void Btn_PasswordClick(int index)
    {
        // Values run 0 to 4, so a wheel at 4 wraps to 0; five clicks bring the wheel back to 0 and
        // turn it a full 360 degrees.
        m_myKey[index] = ++m_myKey[index] % 5;
        m_PasswordTrans[index].DOComplete();
        m_PasswordTrans[index].DORotate(new Vector3(0, 0, 72), 0.1f, RotateMode.LocalAxisAdd);
        string temp = string.Empty; for (int i = 0; i < m_myKey.Length; i++) temp += m_myKey[i];
        if (temp.Equals(m_key))
        {
            for (int i = 0; i < m_PasswordTriggers.Length; i++) m_PasswordTriggers[i].raycastTarget = false;
            // The tip image starts taking raycasts only after the lock is solved, so Btn_GetTip
            // can only fire after that.
            m_TipImage.raycastTarget = true;
            m_mLockTrigger.raycastTarget = false;
            m_mOpenImage.Visiable();
            m_mTipImage.Visiable();
            m_CornerTtrans[0].DOAnchorPos(new Vector2(-322, 0), 0.5f);
            m_CornerTtrans[1].DOAnchorPos(new Vector2(0, 322), 0.5f);
            m_CornerTtrans[2].DOAnchorPos(new Vector2(0, -320), 0.5f);
            m_CornerTtrans[3].DOAnchorPos(new Vector2(320, 0), 0.5f);
        }
    }

    public void Btn_GetTip()
    {
        // The tip image is hidden and the mission's copy made invisible, so the tip can be
        // collected only once.
        m_TipImage.HideImage(false);
        m_mTipImage.InVisiable();
        m_Mission.m_Bag.GetItem(new ItemInfo("Tip", m_TipSprite, ItemType.Tip, m_TipBigSprite));
    }
}
