/*
 * Runs the second chest panel, which the key unlocks. The selected key fades in and slides to the
 * lock, and once the slide ends the chest opens and the magnifier and box tip become clickable.
 * The selected magnifier then opens the tip popup.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
public class Panel6_Treasure2 : PanelBase {
	public Image m_CloseImage;
	public Image m_OpenImage;
	public Image m_LockImage;
	public Image m_KeyImage;
	public Image m_MagnifierImage;
	public Image m_BoxTipTrigger;
	public Sprite m_MagnifierSprite;
	public PopBase m_PopBoxTip;
	public Mission6 m_Mission;
	public void Btn_OpenTreasure(){
		if(m_Mission.m_Bag.IsSelect("Key")){
			m_Mission.m_Bag.UseItem (true);
			m_KeyImage.DOFade (1f, 0.5f);
			m_KeyImage.rectTransform.DOAnchorPosX (10.5f, 1f).OnComplete(()=>{
				m_KeyImage.HideImage();
				m_LockImage.HideImage(false);
				m_CloseImage.HideImage ();
				m_OpenImage.ShowImage ();
				m_BoxTipTrigger.raycastTarget=true;
				m_MagnifierImage.raycastTarget = true;
			});
			// The scene's chest images switch at once, not after the one-second slide finishes.
			m_Mission.m_TreasureCloseImage2.InVisiable ();
			m_Mission.m_TreasureOpenImage2.Visiable ();
		}
	}
	public void Btn_GetMagnifier(){
		ItemInfo item = new ItemInfo (
			"Magnifier",m_MagnifierSprite,ItemType.Normal);
		m_Mission.m_Bag.GetItem (item);
		m_MagnifierImage.HideImage (false);
	}
	public void Btn_OpenTip(){
		if(m_Mission.m_Bag.IsSelect("Magnifier")){
			m_Mission.m_Bag.UseItem (false);
			m_PopBoxTip.Open ();
		}
	}
}
