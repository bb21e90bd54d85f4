/*
 * Handles the mission 7 door rocker. On success it shows both open-door images and marks the
 * rocker and the lock popup as over. The lock takes one click to uncover it, and later clicks open
 * its popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DoorRocker7 : RockerBase {
	public Image m_DoorOpenImage;
	public Image m_DoorLockCoverImage;
	public Image m_DoorLockOpenImage;
	public Mission7 m_Mission;
	public PopBase m_PopDoorLock;
	bool m_isOpenLock;

	public override void Success(){
		m_Mission.m_DoorOpenImage.Visiable ();
		m_DoorOpenImage.ShowImage (true);
		m_IsOver = true;
		m_PopDoorLock.m_IsOver = true;
	}
	public void Btn_OpenDoor(){
		GameManager.Instance.GoNext ();
	}
	public void Btn_OpenLock(){
		if(m_isOpenLock){
			m_PopDoorLock.Open ();
		}else{
			m_isOpenLock = true;
			m_DoorLockCoverImage.HideImage ();
			m_DoorLockOpenImage.ShowImage ();
		}
	}
}
