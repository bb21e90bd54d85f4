/*
 * Handles the second table. Breaking the box with the hammer reveals the lighter, and the plate
 * takes peanut, drink and chicken before it yields the Dish item that opens the door. Images here
 * and on Mission10 change together.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel10_Table2 : PanelBase {
    public Image m_BoxBrokenImage;
    public Image m_LighterImage;
    public Image m_DishImage;
    public Image m_DrinkImage;
    public Image m_ChickenImage;
    public Image m_PeanutImage;
    public Sprite m_LighterSprite;
    public Sprite m_DishSprite;
    public Mission10 m_Mission;
    public Panel10_Bar m_PanelBar;
    /// <summary>
    /// Counts items placed on the plate; it goes up by one on each placement and is never reset.
    /// </summary>
    private int m_index=0;

    public void Btn_BrokenBox() {
        if (m_Mission.m_Bag.IsSelect("Hammer")) {
            // Passes the shared hammer flag: it is false if this is the first break on either
            // table, and true otherwise.
            m_Mission.m_Bag.UseItem(m_Mission.m_UseHammer);
            m_BoxBrokenImage.ShowImage(false);
            m_LighterImage.ShowImage(true);
            m_Mission.m_BoxBrokenImage.Visiable();
            m_Mission.m_UseHammer = true;
        }
    }

    public void Btn_GetLigher() {
        m_Mission.m_Bag.GetItem(new ItemInfo("Lighter", m_LighterSprite, ItemType.Normal, null));
        m_LighterImage.HideImage(false);
    }

    public void Btn_DishClick() {
        // Once three items are placed, a click ignores the selection, hands out the Dish and
        // clears the plate images here and on the mission.
        if (m_index >= 3) {
            m_Mission.m_Bag.GetItem(new ItemInfo("Dish", m_DishSprite, ItemType.Normal, null));
            m_DishImage.HideImage(false);
            m_ChickenImage.HideImage();
            m_PeanutImage.HideImage();
            m_DrinkImage.HideImage();
            m_Mission.m_PeanutImage.InVisiable();
            m_Mission.m_DrinkImage.InVisiable();
            m_Mission.m_ChickenImage.InVisiable();
            m_Mission.m_DishImage.InVisiable();
        }else {
            if (m_Mission.m_Bag.IsSelect("Peanut")) {
                m_PeanutImage.ShowImage();
                m_Mission.m_PeanutImage.Visiable();
            }else if (m_Mission.m_Bag.IsSelect("Drink")) {
                m_DrinkImage.ShowImage();
                m_Mission.m_DrinkImage.Visiable();
            } else if (m_Mission.m_Bag.IsSelect("Chicken")) {
                m_ChickenImage.ShowImage();
                m_Mission.m_ChickenImage.Visiable();
            } else {
                // If no plate item is selected, it returns before counting or spending anything.
                return;
            }
            // The count rises and the item is spent only after its image has been shown.
            m_index++;
            m_Mission.m_Bag.UseItem(true);
        }
    }
}
