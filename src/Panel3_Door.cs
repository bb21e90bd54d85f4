/*
 * A chain lock on a door. Each click on one of two chains adds that chain's index to a code and
 * widens the chain by 5 units while its gear animates. Five clicks spelling "01001" open the door
 * here and in the scene. Five clicks that spell anything else reset the code. In both cases both
 * chains roll back to width 63.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel3_Door : PanelBase
{
    public Image m_DoorOpenImage;
    public Image[] m_ChainImages;
    public PlayFrameBySprites[] m_GearAnims;
    public Mission3 m_Mission;

    private RectTransform[] m_ChainTrans;


    private string m_myKey;
    private int m_nowIndex = 0;
    private string m_correctKey = "01001";

    private void Start()
    {
        // The lock expects exactly two chains and two gear animations.
        m_ChainTrans = new RectTransform[2];
        for (int i = 0; i < m_ChainImages.Length; i++)
        {
            m_ChainTrans[i] = m_ChainImages[i].rectTransform;
        }
    }

    public void Btn_ChainClick(int index)
    {
        // Size tweens still running are finished first, so the widths read below are final.
        m_ChainTrans[0].DOComplete();
        m_ChainTrans[1].DOComplete();
        m_myKey += index;
        m_nowIndex++;
        if(m_myKey.Equals(m_correctKey))
        {
            m_ChainImages[0].raycastTarget =
                m_ChainImages[1].raycastTarget = false;
            m_DoorOpenImage.ShowImage(true);
            m_Mission.m_DoorImage.Visiable();

            m_GearAnims[0].Play();
            m_GearAnims[1].Play();

            // The duration keeps the rewind speed at 5 units per 0.2 s. A chain at width 73 takes
            // (73-63)/5*0.2 = 0.4 s.
            m_ChainTrans[0].DOSizeDelta(new Vector2(63, 409), (m_ChainTrans[0].sizeDelta.x - 63)/5 * 0.2f ).OnComplete(() => m_GearAnims[0].Stop());
            m_ChainTrans[1].DOSizeDelta(new Vector2(63, 409), (m_ChainTrans[1].sizeDelta.x - 63) / 5 * 0.2f).OnComplete(() => m_GearAnims[1].Stop());
        }else
        {
            // A wrong code is only detected once five indices have been entered, the length of the
            // correct code.
            if(m_nowIndex>=m_correctKey.Length)
            {
                m_GearAnims[0].Play();
                m_GearAnims[1].Play();

                m_ChainTrans[0].DOSizeDelta(new Vector2(63, 409), (m_ChainTrans[0].sizeDelta.x - 63) / 5 * 0.2f).OnComplete(() => m_GearAnims[0].Stop());
                m_ChainTrans[1].DOSizeDelta(new Vector2(63, 409), (m_ChainTrans[1].sizeDelta.x - 63) / 5 * 0.2f).OnComplete(() => m_GearAnims[1].Stop());

                m_myKey = string.Empty;
                m_nowIndex = 0;
            }else
            {
                m_GearAnims[index].Play();
                m_ChainTrans[index].DOSizeDelta(new Vector2(m_ChainTrans[index].sizeDelta.x + 5, m_ChainTrans[index].sizeDelta.y), 0.2f).
                    OnComplete(() => m_GearAnims[index].Stop());
            }
        }
    }

    public void Btn_DoorClick()
    {
        GameManager.Instance.GoNext();
    }
}
