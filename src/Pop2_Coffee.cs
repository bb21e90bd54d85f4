/*
 * A popup whose coffee, when clicked, is hidden and enters the bag as "Dish3", one of the dish
 * items used by Panel2_Table.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop2_Coffee : PopBase
{
    public Image m_CoffeeImage;
    public Sprite m_CoffeeSprite;

    public Mission2 m_Mission;

    public void Btn_GetCoffee()
    {
        m_CoffeeImage.HideImage(false);
        m_Mission.m_Bag.GetItem( new ItemInfo("Dish3", m_CoffeeSprite, ItemType.Normal, null));
    }
}
