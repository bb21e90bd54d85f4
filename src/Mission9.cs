/*
 * Extends MissionBase with three public Image fields shown in the Inspector, plus one hidden flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Mission9 : MissionBase
{
    public Image m_BoxOpenImage;
    public Image m_LittleShipImage;
    public Image m_ShipBrokenImage;
    [HideInInspector]
    public bool m_WatchTown;
}
