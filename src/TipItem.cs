/*
 * A tip list entry that toggles its background, text and lock tag together.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TipItem : MonoBehaviour
{
    public Image m_BgImage;
    public Image m_LockTag;
    public Text m_Text;

    public void Show(bool Enable)
    {
        // Showing always enables the background and text; only the lock tag follows the flag.
        m_BgImage.enabled = m_Text.enabled = true;
        m_LockTag.enabled = Enable;
    }

    public void Hide()
    {
        // Hide turns off all three parts, including the lock tag.
        m_LockTag.enabled = m_BgImage.enabled = m_Text.enabled = false;
    }
}
