/*
 * A door lock that is opened by shooting. Clicking the lock with "GunCottonBullet" selected spends
 * that item and places the gun. After that, each click plays a recoil and raises the lock image's
 * alpha by 0.33. After the third shot the gun hides and the door opens here and in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel4_Door : PanelBase
{
    public Image m_LockImage;
    public Image m_DoorOpenImage;
    public Image m_GunImage;
    public Image m_GunTrigger;

    public Mission4 m_Mission;

    private RectTransform m_GunTrans;


    private int m_nowIndex=0;
    private bool m_isSetGun = false;
    private void Start()
    {
        m_GunTrans = m_GunImage.rectTransform;
    }

    public void Btn_LockClick()
    {
        if(m_Mission.m_Bag.IsSelect("GunCottonBullet"))
        {
            m_Mission.m_Bag.UseItem();
            m_GunImage.ShowImage();
            m_isSetGun = true;
        }else
        {
            if(m_isSetGun)
            {
                m_nowIndex++;
                // Earlier recoil tweens are completed first, so repeated clicks start from the
                // rest pose.
                m_GunImage.DOComplete();
                m_GunTrans.DOComplete();
                m_GunTrans.DORotate(new Vector3(0, 0, 15), 0.25f).SetLoops(2, LoopType.Yoyo);
                m_GunTrans.DOAnchorPos(new Vector3(20, -10, 0), 0.25f).SetLoops(2,LoopType.Yoyo);
                // The alpha goes 0.33, 0.66 and 0.99 over the three shots.
                m_LockImage.color = new Color(1, 1, 1, m_nowIndex * 0.33f);
                if(m_nowIndex >=3)
                {
                    m_GunImage.HideImage();
                    m_GunTrigger.raycastTarget = false;
                    m_DoorOpenImage.ShowImage(true);
                    m_Mission.m_DoorOpenImage.Visiable();
                }
            }
        }
        
    }

    public void Btn_OpenDoor()
    {
        GameManager.Instance.GoNext();
    }
}
