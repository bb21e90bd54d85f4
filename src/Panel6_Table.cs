/*
 * Runs the table panel. Picking up the glasses or the candle also hides the matching image in the
 * Mission6 scene. The magnifier can be placed on the table and taken back, and while it is placed,
 * clicking the spot opens the treasure map popup.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;


public class Panel6_Table : PanelBase {
	public Image m_GlassesImage;
	public Image m_CandleImage;
	public Image m_FireCandleImage;
	public Image m_MagnifierImage;
	public Image m_LightImage;
	public Sprite m_GlassesSprite;
	public Sprite m_CandleSprite;
	public Sprite m_MagnifierSprite;
	public Mission6 m_Mission;
	public PopBase m_PopTreasureMap;
	bool m_SetMagnifier;
	public void Btn_GetGlasses(){
		ItemInfo glasses = new ItemInfo (
			"Glasses",m_GlassesSprite,ItemType.Normal);
		m_Mission.m_Bag.GetItem (glasses);
		m_GlassesImage.HideImage (false);
		m_Mission.m_GlassesImage.InVisiable ();
	}
	public void Btn_GetCandle(){
		ItemInfo candle = new ItemInfo (
			"Candle",m_CandleSprite,ItemType.Normal);
		m_Mission.m_Bag.GetItem (candle);
		m_CandleImage.HideImage (false);
		m_Mission.m_CandleImage.InVisiable ();
	}
	public void Btn_SetMagnifier(){
		// m_SetMagnifier switches between placed and taken, so the magnifier can move back and
		// forth. Btn_GetMagnifier does nothing while the magnifier is not placed.
		if(m_SetMagnifier){
			m_PopTreasureMap.Open();
		}else{
			if(m_Mission.m_Bag.IsSelect("Magnifier")){
				m_Mission.m_Bag.UseItem (true);
				m_MagnifierImage.ShowImage (true);
				m_LightImage.ShowImage ();
				m_SetMagnifier = true;
			}
		}
	}
	public void Btn_GetMagnifier(){
		if(m_SetMagnifier){
			ItemInfo item = new ItemInfo (
				"Magnifier",m_MagnifierSprite,ItemType.Normal);
			m_Mission.m_Bag.GetItem (item);
			m_MagnifierImage.HideImage (false);
			m_LightImage.HideImage ();
			m_SetMagnifier = false;
		}
	}
}
