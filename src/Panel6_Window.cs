/*
 * Opening the window lights the scene and the skeleton panel and sets the panel's m_OpenWindow
 * flag. If the coin is already placed, it also shows the coin light and enables the skeleton head,
 * mirroring Panel6_Skeleton.Btn_SetCoin.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Panel6_Window : PanelBase {
	public Image m_OpenImage;
	public Image[] m_CloseImage;
	public Panel6_Skeleton m_PanelSkeleton;
	public Mission6 m_Mission;
	public void Btn_OpenWindow(){
		m_Mission.m_WindowLightImage.Visiable ();
		m_OpenImage.ShowImage (false);
		m_CloseImage [0].HideImage ();
		m_CloseImage [1].HideImage ();
		m_PanelSkeleton.m_OpenWindow = true;
		m_PanelSkeleton.m_MoonLightImage.Visiable ();
		if (m_PanelSkeleton.m_SetCoin) {
			m_PanelSkeleton.m_CoinLightImage.Visiable ();
			m_PanelSkeleton.m_SkeletonHeadTrigger.raycastTarget = true;
		}
	}
}
