/*
 * Square-table view for Mission8. Pop8_DrawLock writes its dial digits into m_LockTexts and calls
 * OpenDrawer on success, which slides the drawer and exposes the puzzle piece for pickup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel8_SquareTable : PanelBase
{
    public Image m_DrawTrigger;
    public Image m_PuzzleImage;

    public Sprite m_PuzzleSprite;

    public Text[] m_LockTexts;

    public RectTransform m_TableTrans;

    public Mission8 m_Mission;

    /// <summary>
    /// 打开抽屉
    /// </summary>
    public void OpenDrawer()
    {
        // The drawer trigger is switched off so the slide cannot be started again, and the piece
        // becomes clickable only here.
        m_DrawTrigger.raycastTarget = false;
        m_TableTrans.DOAnchorPos(new Vector2(192, -240f), 0.5f);
        m_PuzzleImage.raycastTarget = true;
    }

    /// <summary>
    /// 获取拼图
    /// </summary>
    public void Btn_GetPuzzle()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Puzzle", m_PuzzleSprite));
        m_PuzzleImage.HideImage(false);
    }
}
