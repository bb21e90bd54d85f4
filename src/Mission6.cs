/*
 * Acts as the mission 6 hub. It turns a selected candle into a lit one, which must light the
 * painting before the painting panel will open. Door clicks open the door lock panel until
 * Panel6_Door sets m_OpenDoor, and after that they go to the next stage.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class Mission6 : MissionBase {
	public Image m_GlassesImage;
	public Image m_CandleImage;
	public Image m_FireCandleImage;
	public Image m_FireImage;
	public Image m_TreasureCloseImage;
	public Image m_TreasureOpenImage;
	public Image m_CoinImage;
	public Image m_PaintImage;
	public Image m_TreasureCloseImage2;
	public Image m_TreasureOpenImage2;
	public Image m_DoorOpenImage;
	public Image m_WindowLightImage;
	public Sprite m_FireCandleSprite;
	public Panel6_Paint m_PanelPaint;
	public Panel6_Table m_PanelTable;
	public Panel6_Door m_PanelDoor;
	bool m_LightPaint;
	[HideInInspector]
	public bool m_OpenDoor;
	public void Btn_FireCandle(){
		if(m_Bag.IsSelect("Candle")){
			// Renames and reskins the selected bag item in place, so later IsSelect("FireCandle")
			// checks match it. The fire then stops taking clicks, so this can happen only once.
			m_Bag.m_SelectedItem.m_Info.m_ItemName="FireCandle";
			m_Bag.m_SelectedItem.m_Icon.sprite=m_FireCandleSprite;
			m_FireImage.raycastTarget=false;
		}
	}
	public void Btn_OpenPaint(){
		if (m_LightPaint) {
			m_PanelPaint.Open ();
		} else {
			if(m_Bag.IsSelect ("FireCandle")){
				m_Bag.UseItem (true);
				m_FireCandleImage.ShowImage ();
				m_PanelTable.m_FireCandleImage.Visiable ();
				m_PaintImage.DOColor (Color.white, 0.5f);
				m_LightPaint = true;
			}
		}
	}
	public void Btn_DoorClick(){
		if (m_OpenDoor) {
			GameManager.Instance.GoNext ();
		}else{
			m_PanelDoor.Open ();
		}
	}
}
