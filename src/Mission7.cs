/*
 * Adds public fields to MissionBase, with no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission7 : MissionBase
{
	public Image m_DollImage;
	public Image m_KnifeImage;
	public Image m_CupboardOpenImage;
	public Image m_CandleImage;
	public Image m_DoorOpenImage;
    /// <summary>
    /// Code can still set it, but the Inspector doesn't show it.
    /// </summary>
    [HideInInspector] public bool m_UseKey = false;
}
