/*
 * Runs the painting panel. Using the selected glasses slides them across and uncovers the wet
 * mask. The paint can then be broken to reveal a key, which can be added to the bag.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class Panel6_Paint : PanelBase {
	public Image m_WetMaskImage;
	public Image m_BreakImage;
	public Image m_KeyImage;
	public Image m_GlassesImage;
	public Sprite m_KeySprite;
	public Mission6 m_Mission;
	public void Btn_WetPaper(){
		if(m_Mission.m_Bag.IsSelect("Glasses")){
			m_Mission.m_Bag.UseItem (true);
			m_GlassesImage.DOFade (1f, 0.5f);
			m_GlassesImage.rectTransform.DOAnchorPosX (346f,1f).OnComplete(()=>
				m_GlassesImage.HideImage());
			// The mask's tween waits 0.5 s, the same time the glasses take to fade in.
			m_WetMaskImage.ShowImage (false).SetDelay (0.5f);
			m_BreakImage.raycastTarget = true;
		}
	}
	public void Btn_BreakPaint(){
		m_BreakImage.ShowImage (false);
		m_KeyImage.ShowImage (true);
	}
	public void Btn_GetKey(){
		ItemInfo Key = new ItemInfo (
			"Key",m_KeySprite,ItemType.Normal);
		m_KeyImage.HideImage (false);
		m_Mission.m_Bag.GetItem (Key);
	}
}
