/*
 * A bag popup that builds a light from the stick. Clicks reveal stick images one at a time
 * starting at index 1. At the last image, a selected "Paper" item is spent and shown. The next
 * click gives a "Light" item, hides the image, sets m_IsDelete and sets m_IsOver once the hide
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PopBag3_StickLight : BagPopBase {
    public Image[] m_StickImages;
    public Sprite m_StickLightSprite;

    public Mission3 m_Mission;
    private bool m_isSetPaper = false;

    private int m_nowIndex = 1;
	public void Btn_StickCombi()
    {

        // With four images, two clicks show images 1 and 2 and move the index to 3, after which
        // only the paper step applies.
        if(m_nowIndex>= m_StickImages.Length-1)
        {
            if(m_Mission.m_Bag.IsSelect("Paper"))
            {
                m_Mission.m_Bag.UseItem();
                for(int i=0;i< m_StickImages.Length - 1; i++)
                {
                    m_StickImages[i].InVisiable();
                }
                m_StickImages[m_nowIndex].ShowImage();
                m_isSetPaper = true;
            }else
            {
                if(m_isSetPaper)
                {
                    m_Mission.m_Bag.GetItem(new ItemInfo("Light", m_StickLightSprite, ItemType.Normal, null));
                    m_StickImages[m_nowIndex].HideImage(false).OnComplete(()=>m_IsOver = true);
                    m_IsDelete = true;
                }
            }
            
        }else
        {
            m_StickImages[m_nowIndex].ShowImage();
            m_nowIndex++;
        }
    }
}
