/*
 * When the phone dial is solved, marks the linked popup as over, hides the box cover, shows the
 * box and makes the paper clickable.
 */
using UnityEngine;
using UnityEngine.UI;
public class RouletteOldPhone : RouletteBase
{
    public Image m_BoxCoverImage;
    public Image m_BoxBoxImage;
    public Image m_BoxPaperImage;
    public PopBase m_PopBase;

    protected override void Success()
    {
        m_PopBase.m_IsOver = true;
        m_BoxCoverImage.HideImage();
        m_BoxPaperImage.raycastTarget = true;
        m_BoxBoxImage.Visiable();
    }
}
