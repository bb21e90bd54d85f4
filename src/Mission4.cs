/*
 * Controls a scene with lamps that swing when clicked and chains that rock all the time. Start
 * builds one paused, reusable punch tween for each lamp transform and starts an endless rotation
 * on each chain. OnDestroy kills the tweens on both sets of transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Mission4 : MissionBase {
	public Image m_GunBoxOpenImage;
    public Image m_GunImage;

    public Image m_DoorOpenImage;

    public RectTransform[] m_RotateTrans;
    public RectTransform[] m_ChaineTrans;

    private Tweener[] m_LightTweeners;
    // Use this for initialization
    private void Start()
    {
        m_LightTweeners = new Tweener[m_RotateTrans.Length];
        for (int i = 0; i < m_RotateTrans.Length; i++)
        {
            m_LightTweeners[i] = m_RotateTrans[i].DOPunchRotation(new Vector3(0, 0, 5), 3, 1).SetAutoKill(false).Pause();
        }

        for (int i = 0; i < m_ChaineTrans.Length; i++)
        {
            // Each chain rocks to 2 degrees and back without end, and SetDelay(i) starts chain i
            // after i seconds so the chains do not move in step.
            m_ChaineTrans[i].DORotate(new Vector3(0, 0, 2), 2, RotateMode.Fast).
                SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(i);
        }
    }
	
    public void Btn_RotateClick(int index)
    {
        if(!m_LightTweeners[index].IsPlaying())
            m_LightTweeners[index].Restart(true);
    }

    private void OnDestroy()
    {
        for (int i = 0; i < m_RotateTrans.Length; i++)
        {
            m_RotateTrans[i].DOKill();
        }
        for (int i = 0; i < m_ChaineTrans.Length; i++)
        {
            m_ChaineTrans[i].DOKill();
        }
    }
}
