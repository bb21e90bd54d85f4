/*
 * Runs the skeleton panel, where the coin is placed. The coin light and the skeleton head trigger
 * need both the placed coin and the open window. This handler and Panel6_Window each check the
 * other's flag, so the two steps can happen in either order.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class Panel6_Skeleton : PanelBase {
	public Image m_MoonLightImage;
	public Image m_CoinLightImage;
	public Image m_CoinImage;
	public Image m_HandleTrigger;
	public Image m_SkeletonHeadTrigger;
	public Mission6 m_Mission;
	[HideInInspector]
	public bool m_OpenWindow;
	[HideInInspector]
	public bool m_SetCoin;
	public void Btn_SetCoin(){
		if(m_Mission.m_Bag.IsSelect("Coin")){
			m_Mission.m_Bag.UseItem (true);
			m_HandleTrigger.raycastTarget = false;
			m_CoinImage.ShowImage ();
			m_SetCoin = true;
			if(m_OpenWindow){
				m_CoinLightImage.ShowImage ();
				m_SkeletonHeadTrigger.raycastTarget = true;
			}
		}
	}
}
