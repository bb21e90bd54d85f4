/*
 * Runs the first treasure chest panel. Opening the chest swaps in the open image, hides the closed
 * chest in the scene and makes the coin clickable. Taking the coin adds it to the bag and hides
 * the scene's copy.
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;


public class Panel6_Treasure : PanelBase {
	public Image m_CloseImage;
	public Image m_OpenImage;
	public Image m_CoinImage;
	public Sprite m_CoinSprite;
	public Mission6 m_Mission;

	public void Btn_OpenTreasure(){
		m_Mission.m_TreasureCloseImage.InVisiable ();
		m_CloseImage.HideImage (false);
		m_OpenImage.ShowImage ();
		m_CoinImage.raycastTarget = true;
	}
	public void Btn_GetCoin(){
		ItemInfo coin = new ItemInfo (
			"Coin",m_CoinSprite,ItemType.Normal);
		m_Mission.m_Bag.GetItem (coin);
		m_CoinImage.HideImage (false);
		m_Mission.m_CoinImage.InVisiable ();
	}
}
