/*
 * A bell sequence puzzle. Each bell click shakes that bell and records its index. Once the input
 * reaches the length of m_key it is checked: a match raises the mast rope, disables the bell
 * trigger and closes the pop, and a mismatch shakes every bell and clears the input.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Pop9_Bells : PopBase
{
    public Image[] m_BellsImages;
    private RectTransform[] m_BellsTrans;
    private string m_key = "03425031";
    private string m_myKey;
    public Panel9_Mast m_PanelMast;

    private void Start()
    {
        m_BellsTrans = new RectTransform[m_BellsImages.Length];
        for (int i = 0; i < m_BellsImages.Length; i++)
        {
            m_BellsTrans[i] = m_BellsImages[i].rectTransform;
            // Each shake is built once, paused and kept alive with auto-kill off, so DORestart can
            // replay it on every click.
            m_BellsTrans[i].DOPunchRotation(new Vector3(0, 0, 5), 0.5f, 10, 1).Pause().SetAutoKill(false);
        }
    }

    public void Btn_BellsClick(int index)
    {
        // m_myKey starts null; string concatenation treats null as empty, so the first click gives
        // a one-character string.
        m_myKey += index;
        m_BellsTrans[index].DORestart(true);
        // Input is checked only at full length, so a wrong sequence is caught only after the full
        // number of clicks.
        if (m_myKey.Length == m_key.Length)
        {
            if (m_myKey.Equals(m_key))
            {
                m_PanelMast.m_RopeTrans.DOAnchorPosY(520, 0.5f);
                m_PanelMast.m_BellsTrigger.raycastTarget = false;
                m_IsOver = true;
            }
            else
            {
                for (int i = 0; i < m_BellsTrans.Length; i++) m_BellsTrans[i].DORestart(true);
                m_myKey = string.Empty;
            }
        }
    }

    private void OnDestroy()
    {
        // Because auto-kill was disabled, the tweens have to be killed here or they outlive the
        // bells.
        for (int i = 0; i < m_BellsTrans.Length; i++) m_BellsTrans[i].DOKill();
    }
}
