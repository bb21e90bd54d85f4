/*
 * A two-page book popup. Each click on the page plays a two-step flash, forward or back, then
 * shows or clears the second page. The first page image stops taking raycasts while a flip runs,
 * and the last callback turns them back on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Pop3_Book : PopBase
{
    public Image[] m_PageImages;
    public Image[] m_NextImages;
    public Image[] m_PreImages;

    /// <summary>
    /// This flag is flipped as soon as a flip starts, so it names the page being turned to.
    /// </summary>
    private bool m_isPage1 = true;

    public void Btn_PageClick()
    {
        m_PageImages[0].raycastTarget = false;
        if(m_isPage1)
        {
            m_NextImages[0].DOColor(Color.white, 0.1f).OnComplete(() =>
            {
                m_NextImages[0].color = Color.clear;
                m_NextImages[1].DOColor(Color.white, 0.2f).OnComplete(() =>
                {
                    m_NextImages[1].color = Color.clear;
                    m_PageImages[1].color = Color.white;
                    m_PageImages[0].raycastTarget = true;
                }
                );
            }
            );
            
            m_isPage1 = false;
        }else
        {
            m_PreImages[0].DOColor(Color.white, 0.1f).OnComplete(() =>
            {
                m_PreImages[0].color = Color.clear;
                m_PreImages[1].DOColor(Color.white, 0.1f).OnComplete(() =>
                {
                    m_PageImages[1].color = Color.clear;
                    // The backward flip ends by fading the second flash image out instead of
                    // clearing it at once.
                    m_PreImages[1].DOFade(0, 0.2f).OnComplete(()=>m_PageImages[0].raycastTarget = true);
                }
                );
            }
            );
            m_isPage1 = true;
        }
    }
}
