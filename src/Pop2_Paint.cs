/*
 * A popup that takes the "Paint" item. With it selected, a click shows the painted part here and
 * in the scene and spends the item; otherwise nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pop2_Paint : PopBase
{
    public Image m_PaintPartImage;

    public Mission2 m_Mission;

    public void Btn_PaintClick()
    {
        if(m_Mission.m_Bag.IsSelect("Paint"))
        {
            m_PaintPartImage.ShowImage();
            m_Mission.m_PaintImage.ShowImage();
            m_Mission.m_Bag.UseItem();
        }
    }
}
