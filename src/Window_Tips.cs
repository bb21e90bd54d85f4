/*
 * Tips window for the current mission. It has a selection list with one item per tip sprite, and a
 * viewer that shows one tip image with previous and next arrows. Unlocking a tip costs one from
 * the saved TipCount and is stored per mission and tip index, so it stays unlocked; with no tips
 * left, the store opens instead. Opening and closing play reusable DOTween sequences built in
 * Init, and the close sequence's completion resets the panels and then really closes the window.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

//提示面板
public class Window_Tips : WindowBase
{
    public Image m_MaskImage;
    public RectTransform m_HelpContentTrans;
    public RectTransform m_ContentTrans;
    public RectTransform m_TitleTrans;
    public RectTransform m_CloseTrans;

    public Image m_TipPicImage;
    public Image m_PreImage;
    public Image m_NextImage;
    public Text m_TipCountText;
    public GameObject m_SelectionPanel;
    public GameObject m_ShowTipPanel;
    public GameObject m_TipPrefab;

    AspectRatioFitter m_TipPicRatio;
    List<TipItem> m_TipItems = new List<TipItem>();
    //关闭动画
    Sequence m_CloseSequence;
    //打开动画
    Sequence m_OpenSequence;

    MissionBase m_Mission;
    int m_NowTipIndex;

    //实例化
    public override void Init(WindowManager manager, WindowName name)
    {
        base.Init(manager, name);

        // The close button bounces 15 up and back, then the content slides to 450 and the title to
        // 370, while the mask fades out over the first 0.5 s; SetAutoKill(false) keeps both
        // sequences alive so they can be restarted.
        m_CloseSequence = DOTween.Sequence()
            .Append(m_CloseTrans.DOAnchorPosY(15, 0.1f).SetLoops(2, LoopType.Yoyo))
            .Append(m_ContentTrans.DOAnchorPosY(450, 0.2f))
            .Append(m_TitleTrans.DOAnchorPosY(370, 0.1f))
            .Insert(0, m_MaskImage.DOFade(0f, 0.5f))
            .OnComplete(() =>
            {
                m_SelectionPanel.SetActive(true);
                m_ShowTipPanel.SetActive(false);
                base.Close();
            })
            .SetAutoKill(false).Pause();

        m_OpenSequence = DOTween.Sequence()
            .Append(m_TitleTrans.DOAnchorPosY(277, 0.1f))
            .Append(m_ContentTrans.DOAnchorPosY(0, 0.4f).SetEase(Ease.OutBounce))
            .Insert(0, m_MaskImage.DOFade(0.5f, 1f))
            .SetAutoKill(false).Pause();

        m_TipPicRatio = m_TipPicImage.GetComponent<AspectRatioFitter>();
    }

    public override void Open()
    {
        // Items are rebuilt only when the mission has changed: existing ones are reused, extra
        // ones are created and leftovers are hidden; for example, 5 items and 3 sprites reuse 3
        // items and hide 2.
        if (m_Mission != MissionManager.Instance.m_MissionNow)
        {
            m_Mission = MissionManager.Instance.m_MissionNow;

            int i = 0;
            for (; (i < m_Mission.m_TipSprites.Length && i < m_TipItems.Count); i++)
            {
                m_TipItems[i].Show(PlayerPrefs.GetInt(m_Mission.m_MissionName.ToString() + "TipIndex" + i, 0) == 0);
            }

            for (; i < m_Mission.m_TipSprites.Length; i++)
            {
                TipItem tip = Instantiate(m_TipPrefab).GetComponent<TipItem>();
                m_TipItems.Add(tip);

                tip.transform.SetParent(m_HelpContentTrans, false);
                // Copy of i for the lambda; capturing i itself would make every button use its
                // final value.
                int index = i;
                tip.m_BgImage.GetComponent<Button>().onClick.AddListener(() => { Btn_OpenTip(index); });
                tip.Show(PlayerPrefs.GetInt(m_Mission.m_MissionName.ToString() + "TipIndex" + i, 0) == 0);
                tip.m_Text.text = "提示 " + (i + 1);
            }
            for (; i < m_TipItems.Count; i++)
            {
                m_TipItems[i].Hide();
            }
        }   

        m_TipCountText.text = PlayerPrefs.GetInt("TipCount", 0).ToString();

        m_OpenSequence.Restart(true);
        base.Open();
    }

    public override void Close()
    {
        // A close during the opening only finishes the opening; a close that is already running
        // keeps going; otherwise closing starts from the beginning.
        if (m_OpenSequence.IsPlaying())
            m_OpenSequence.Complete();
        else if (m_CloseSequence.IsPlaying())
            m_CloseSequence.PlayForward();
        else
            m_CloseSequence.Restart(true);
    }

    //打开提示
    public void Btn_OpenTip(int index)
    {
        SoundManager.Instance.PlayButtonEffect();

        // A saved value of 0 means this tip is still locked.
        if (PlayerPrefs.GetInt(m_Mission.m_MissionName.ToString() + "TipIndex" + index, 0) == 0)
        {
            int count = PlayerPrefs.GetInt("TipCount", 0);
            // With no tips left, the store opens and the tip stays locked.
            if (count <= 0)
            {
                WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);

                return;
            }

            PlayerPrefs.SetInt(m_Mission.m_MissionName.ToString() + "TipIndex" + index, 1);
            PlayerPrefs.SetInt("TipCount", --count);
            UIRoot.Instance.m_HelpCountText.text = m_TipCountText.text = count.ToString();
            m_TipItems[index].Show(false);
        }

        m_NowTipIndex = index;
        m_TipPicImage.sprite = m_Mission.m_TipSprites[index];
        // Width over height of the sprite's rect, so the fitter keeps the picture from being
        // stretched.
        m_TipPicRatio.aspectRatio = (m_TipPicImage.sprite.textureRect.width / m_TipPicImage.sprite.textureRect.height);
        if (index <= 0)
            m_PreImage.enabled = false;
        else
            m_PreImage.enabled = true;

        if (index + 1 >= m_Mission.m_TipSprites.Length)
            m_NextImage.enabled = false;
        else
            m_NextImage.enabled = true;

        m_SelectionPanel.SetActive(false);
        m_ShowTipPanel.SetActive(true);
    }

    public void Btn_OpenBuyPanel()
    {
        SoundManager.Instance.PlayButtonEffect();

        WindowManager.Instance.OpenWindow<Window_Store>(WindowName.Window_Store);
    }

    //上一张/下一张
    public void Btn_NextPre(int value)
    {
        // value is an offset such as -1 or 1, added to the tip now shown; the arrows are hidden at
        // either end.
        value += m_NowTipIndex;
        Btn_OpenTip(value);
    }
}
