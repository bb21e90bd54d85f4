/*
 * Runs the door lock panel, which has two dials and four password wheels. Solving either half
 * slides two of the four lock bars aside. Whichever half is solved second sets the mission's door
 * open and marks the panel over.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class Panel6_Door : PanelBase {
	public Image[] m_RudderTriggers;
	public Image[] m_PasswordTriggers;
	public Image m_ClockImage;
	public RectTransform[] m_RudderTrans;
	public RectTransform[] m_PasswordTrans;
	public RectTransform[] m_LockTrans;
	public Mission6 m_Mission;
	bool m_RudderSuccess;
	bool m_TextSuccess;
	string m_passwordKey="6831";
	string m_rudderKey="63";
	int[] m_rudderMyKeys=new int[]{0,4};
	int[] m_passwordMyKeys=new int[4];
	public void Btn_RudderClick(int index){
		// Each click adds a 30-degree turn and steps the dial value modulo 12, so the second dial,
		// which starts at 4, needs 8 clicks to reach 0.
		m_rudderMyKeys[index]=++m_rudderMyKeys[index]%12;
		m_RudderTrans[index].DOComplete ();
		m_RudderTrans [index].DORotate (new Vector3 (0, 0, -30),0.1f,RotateMode.LocalAxisAdd);
		string answer = string.Empty;
		// Values are joined as decimal text, so a dial at 10 or 11 adds two characters and the
		// string cannot match the key.
		for (int i = 0; i < m_rudderMyKeys.Length; i++) {
			answer += m_rudderMyKeys [i];
		}
		if (answer.Equals(m_rudderKey)) {
			for (int i = 0; i < m_RudderTriggers.Length; i++) {
				m_RudderTriggers [i].raycastTarget = false;
				m_RudderTrans[i].GetComponent<Image> ().HideImage ();
			}
			m_RudderSuccess = true;
			m_LockTrans [0].DOAnchorPosX (217, 0.5f);
			m_LockTrans [3].DOAnchorPosX (217, 0.5f);
			m_ClockImage.HideImage ();
			if(m_TextSuccess){
				m_Mission.m_OpenDoor = true;
				m_Mission.m_DoorOpenImage.ShowImage ();
				m_IsOver = true;
			}
		}
	}
	public void Btn_PasswordClick(int index){
		m_passwordMyKeys[index]=++m_passwordMyKeys[index]%10;
		m_PasswordTrans[index].DOComplete ();
		// A wheel at digit d slides to y -500 + d*100; for example, digit 3 sits at -200.
		m_PasswordTrans[index].DOAnchorPosY(-500+m_passwordMyKeys[index]*100,0.1f);
		string answer = string.Empty;
		for (int i = 0; i < m_passwordMyKeys.Length; i++) {
			answer += m_passwordMyKeys [i];
		}
		if (answer.Equals(m_passwordKey)) {
			for (int i = 0; i < m_PasswordTriggers.Length; i++) {
				m_PasswordTriggers [i].raycastTarget = false;
			}
			m_TextSuccess = true;
			m_LockTrans [1].DOAnchorPosX (217, 0.5f);
			m_LockTrans [2].DOAnchorPosX (217, 0.5f);
			if(m_RudderSuccess){
				m_Mission.m_OpenDoor = true;
				m_Mission.m_DoorOpenImage.ShowImage ();
				m_IsOver = true;
			}
		}
	}
}
