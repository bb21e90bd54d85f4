/*
 * Runs the doll puzzle popup. With the Knife selected, cutting the head or the hand plays a knife
 * slide and then reveals a card or a key, and picking either up adds it to the bag. The m_delete
 * and m_get flags track how many cuts and pickups have already happened.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class BagPop7_Doll : BagPopBase {
	public Image m_HeadTrigger;
	public Image m_HeadImage;
	public Image m_CardImage;
	public Image m_HandImage;
	public Image m_KeyImage;
	public Image m_KnifeImage;
	public Sprite m_CardSprite;
	public Sprite m_KeySprite;
	public Mission7 m_Mission;
	bool m_delete;
	bool m_get;
	public void Btn_CutHead(){
		if(m_Mission.m_Bag.IsSelect("Knife")){
			// m_delete is false on the first successful cut and true on any later one, so the two
			// cuts pass different values to UseItem.
			m_Mission.m_Bag.UseItem (m_delete);
			m_HeadTrigger.raycastTarget = false;
			m_KnifeImage.ShowImage ();
			m_KnifeImage.rectTransform.DOAnchorPos (new Vector2(224f,-26.5f),0.5f).SetDelay (0.5f).OnComplete(()=>{
				m_KnifeImage.HideImage ();
				m_HeadImage.HideImage ();
				m_CardImage.raycastTarget = true;
			});
			m_delete = true;
		}
	}
	public void Btn_CutHand(){
		if(m_Mission.m_Bag.IsSelect("Knife")){
			m_Mission.m_Bag.UseItem (m_delete);
			m_HandImage.raycastTarget = false;
			m_KnifeImage.rectTransform.anchoredPosition = new Vector2 (295.5f, -252.5f);
			m_KnifeImage.ShowImage ();
			m_KnifeImage.rectTransform.DOAnchorPos (new Vector2(343.5f,-220.5f),0.5f).SetDelay (0.5f).OnComplete(()=>{
				m_KnifeImage.HideImage ();
				m_HandImage.ShowImage ();
				m_KeyImage.ShowImage (true);
			});
			m_delete = true;
		}
	}
	public void Btn_GetCard(){
		ItemInfo card = new ItemInfo (
			"Card1",m_CardSprite,ItemType.Normal);
		m_Mission.m_Bag.GetItem (card);
		m_CardImage.HideImage (false);
		// The first pickup sets m_IsDelete false and the second sets it true, because m_get only
		// turns true after this assignment.
		m_IsDelete = m_get;
		m_get = true;
	}
	public void Btn_GetKey(){
		ItemInfo key = new ItemInfo (
			"Key",m_KeySprite,ItemType.Normal);
		m_Mission.m_Bag.GetItem (key);
		m_KeyImage.HideImage (false);
		m_IsDelete = m_get;
		m_get = true;
	}
}
