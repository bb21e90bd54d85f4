/*
 * Book popup that steps through page images and keeps the previous and next buttons in step with
 * the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop7_Book : PopBase
{
    public Image[] m_BookImages;
    public Button[] m_BookButtons;

    private int m_nowPage = 0;

    /// <summary>
    /// 前后翻页
    /// </summary>
    public void Btn_Page(int index)
    {
        m_BookImages[m_nowPage].HideImage();
        // index is added as a step. Nothing clamps the result; only the button states below keep
        // the page in range.
        m_nowPage += index;
        m_BookImages[m_nowPage].ShowImage();

        if (m_nowPage > 0) m_BookButtons[0].interactable = true;
        else m_BookButtons[0].interactable = false;

        // For example, with three pages, moving to page 2 gives 3 >= 3 and disables button 1.
        if (m_nowPage + 1 >= m_BookImages.Length) m_BookButtons[1].interactable = false;
        else m_BookButtons[1].interactable = true;
    }
}
