/*
 * Opens the linked panel only while the telescope is selected.
 */
using UnityEngine;

public class Panel5_LeftRight : PanelBase {
	public Mission5 m_Mission;
	public PanelBase m_Panel;

	public void Btn_Click(){
		if (m_Mission.m_Bag.IsSelect ("Telescope")) {
			m_Panel.Open ();
		}
	}
}
