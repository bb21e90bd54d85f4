/*
 * Tip popup where clicking a tip moves it last among its siblings, so Unity UI draws it above the
 * others.
 */
using UnityEngine;

public class Pop8_Tips : PopBase
{
    public RectTransform[] m_TipTrans;

    /// <summary>
    /// 提示顺序
    /// </summary>
    public void Btn_TipClick(int index)
    {
        m_TipTrans[index].SetAsLastSibling();
    }
}
