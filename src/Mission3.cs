/*
 * Holds the level's scene images and a basket that sways when clicked. The sway is a punch
 * rotation built once in Start and replayed on each click that finds it idle.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Mission3 : MissionBase {

    public Image m_LightImage;
    public Image m_DoorImage;
    public RectTransform m_BasketTrans;


    private Tweener m_BasketTweener;


    private void Start()
    {
        m_BasketTweener = m_BasketTrans.DOPunchRotation(new Vector3(0, 0, 5), 3, 1).SetAutoKill(false).Pause();
    }

    public void Btn_BasketClick()
    {
        if(!m_BasketTweener.IsPlaying())
            m_BasketTweener.Restart(true);
    }

    private void OnDestroy()
    {
        m_BasketTrans.DOKill();
    }
}
