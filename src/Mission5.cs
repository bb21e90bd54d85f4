/*
 * Handles the mission 5 scene. Picking up the fire adds a Fire item to the bag and hides the fire
 * and its glow, and the door button calls GoNext on the game manager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class Mission5 : MissionBase {
	public Image m_FireImage;
	public Image m_FireLightImage;
	public Image m_DoorOpenImage;
	public Image[] m_ArtilleryTriggers;
	public Sprite m_FireSprite;

	public void Btn_GetFire(){
		ItemInfo Fire = new ItemInfo (
			"Fire",m_FireSprite,ItemType.Normal);
		m_Bag.GetItem (Fire);
		m_FireImage.HideImage (false);
		m_FireLightImage.HideImage ();
	}
	public void Btn_OpenDoor(){
		GameManager.Instance.GoNext ();
	}
}
