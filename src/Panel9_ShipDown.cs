/*
 * Shows the ship from below with an endless bobbing tween, and lets a click on it advance the game
 * only after the town has been watched.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel9_ShipDown : PanelBase
{
    public Image m_ShipImage;

    private RectTransform m_ShipTrans;

    public Mission9 m_Mission;

    private void Start()
    {
        m_ShipTrans = m_ShipImage.rectTransform;
        // Both tweens loop forever as yoyo, so the ship swings between its start pose and a pose
        // 1% larger and shifted 5 units on each axis.
        m_ShipTrans.DOScale(new Vector3(1.01f, 1.01f, 1.05f), 1f).SetLoops(-1, LoopType.Yoyo);
        m_ShipTrans.DOAnchorPos(new Vector2(m_ShipTrans.anchoredPosition.x + 5, m_ShipTrans.anchoredPosition.y + 5), 1f).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// 点击船只
    /// </summary>
    public void Btn_ShipClick()
    {
        // Panel9_ShipTown sets m_WatchTown when it starts.
        if(m_Mission.m_WatchTown) GameManager.Instance.GoNext();
    }
}
