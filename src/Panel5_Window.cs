/*
 * Runs the mission 5 window panel. Pulling the rope lowers a cask and raises it again, and a gun
 * placed in the cask beforehand makes that cycle reveal the compass and telescope for pickup.
 * Start builds the three tweens once, paused and kept alive, and the click handlers restart them.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class Panel5_Window : PanelBase {
	public Image m_GunImage;
	public Image m_NeedleImage;
	public Image m_CompassImage;
	public Image m_TelescopeImage;
	public Image m_RopeImage;
	public Image m_CaskImage;
	public Sprite m_CompassSprite;
	public Sprite m_TelescopeSprite;
	public Sprite m_NeedleSprite;
	RectTransform m_RopeTrans;
	RectTransform m_CaskTrans;
	public Mission5 m_Mission;
	bool m_IsSetGun;
	Tweener m_RotateTweener;
	Tweener m_MoveTweener;
	void Start(){
		m_RopeTrans=m_RopeImage.rectTransform;
		m_CaskTrans=m_CaskImage.rectTransform;
		// The cask moves to y 1097 and back in two yoyo loops. Once both legs finish, the rope and
		// cask take clicks again.
		m_MoveTweener=m_CaskTrans.DOAnchorPosY(1097,0.5f).SetLoops(2,LoopType.Yoyo).
			SetAutoKill(false).Pause().OnComplete(()=>{
				m_RopeImage.raycastTarget=true;
				m_CaskImage.raycastTarget=true;
			});
		// When the rope tween ends it finishes any running cask tween and restarts the cask move,
		// so the cask always starts from a clean state.
		m_RopeTrans.DOAnchorPosY(65.5f,0.5f).SetLoops(2,LoopType.Yoyo)
			.SetAutoKill(false).Pause().OnComplete(()=>{
				m_CaskTrans.DOComplete();
				m_MoveTweener.Restart ();
			});
		m_RotateTweener = m_CaskTrans.DOPunchRotation (new Vector3 (0, 0, 10),
			5, 3, 3).SetAutoKill (false).Pause ();
	}

	public void Btn_CaskClick(){
		if(m_Mission.m_Bag.IsSelect("Gun")){
			m_Mission.m_Bag.UseItem (true);
			m_GunImage.ShowImage ();
			m_IsSetGun = true;
		}else{
			m_CaskTrans.DOComplete ();
			m_RotateTweener.Restart ();
		}
	}
	public void Btn_RopeClick(){
		m_RopeImage.raycastTarget = false;
		// Clears any callback left by an earlier pull. The callback set below fires at the end of
		// the cask's first leg, at y 1097, and then removes itself.
		m_MoveTweener.OnStepComplete (null);
		if (m_IsSetGun) {
			m_MoveTweener.OnStepComplete (() => {
				m_CompassImage.Visiable ();
				m_CompassImage.raycastTarget = true;
				m_TelescopeImage.Visiable ();
				m_TelescopeImage.raycastTarget = true;
				m_GunImage.InVisiable ();
				m_MoveTweener.OnStepComplete (null);
			});
			m_IsSetGun = false;
		}
		m_RopeTrans.DORestart ();
	}
	public void Btn_GetNeedle(){
		ItemInfo Needle = new ItemInfo (
			"Needle",m_NeedleSprite,ItemType.Normal);
		m_NeedleImage.HideImage (false);
		m_Mission.m_Bag.GetItem (Needle);
	}
	public void Btn_GetCompass(){
		ItemInfo Compass = new ItemInfo (
			"Compass",m_CompassSprite,ItemType.BagPop);
		m_CompassImage.HideImage (false);
		m_Mission.m_Bag.GetItem (Compass);
	}
	public void Btn_GetTelescope(){
		ItemInfo Telescope = new ItemInfo (
			"Telescope",m_TelescopeSprite,ItemType.Normal);
		m_TelescopeImage.HideImage (false);
		m_Mission.m_Bag.GetItem (Telescope);
	}
}
