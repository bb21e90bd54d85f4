/*
 * A popup where the selected "Light" item is used on the round table, showing the light here and
 * in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pop3_RoundTable : PopBase
{
    public Image m_LightImage;

    public Mission3 m_Mission;
    public void Btn_SetLight()
    {
        if(m_Mission.m_Bag.IsSelect("Light"))
        {
            m_Mission.m_Bag.UseItem();
            m_LightImage.ShowImage(false);

            m_Mission.m_LightImage.Visiable();
        }
    }
}
