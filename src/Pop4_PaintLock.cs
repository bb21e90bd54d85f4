/*
 * Runs the painting lock popup on top of SPMBase. Solving it breaks the painting lock and shows
 * the bullet.
 */
using UnityEngine;
using TMPro;

public class Pop4_PaintLock : SPMBase {
	public Panel4_Paint m_PanelPaint;
	protected override void Success () {
		m_IsOver=true;
		m_PanelPaint.m_LockTrigger.raycastTarget=false;
		m_PanelPaint.m_BrokenImage.ShowImage ();
		m_PanelPaint.m_BulletImage.ShowImage(true);
	}
	public override void Btn_ItemClick (int index)
	{
		base.Btn_ItemClick (index);
		// This runs after the base handler, so the panel text reflects any change the base made to
		// m_myKey.
		m_PanelPaint.m_LockTexts [index].text = m_ChooseNum[m_myKey[index]];
	}
}
