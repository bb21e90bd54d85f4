/*
 * A table close-up puzzle in which dish items from the bag are placed on dishes, and each dish
 * shows the fruit that matches the item placed on it. Every change is mirrored on m_Mission's
 * scene images. Opening the window reveals a hand tip, and collecting it reveals the dishes. When
 * every slot holds the item whose name ends in its own position number, ChargeCorrect hides the
 * dishes and fruit and reveals a hand painting, which Btn_GetHandPaint turns into a "Paint" item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel2_Table : PanelBase
{
    public Image[] m_DishImages;
    public Image m_HandTipImage;
    public Image m_HandPaintImage;
    public Image[] m_FruitImages;
    public Image[] m_WindowImages;
    public Sprite m_TipSprite;
    public Sprite m_TipSpriteBig;
    public Sprite m_PaintSprite;

    private RectTransform[] m_DishRects;
    private RectTransform[] m_FruitRects;

    /// <summary>
    /// There is one slot per dish. Null means the dish is empty; otherwise the slot holds the dish
    /// item placed there.
    /// </summary>
    private ItemInfo[] m_myKey = new ItemInfo[4];

    public Mission2 m_Mission;

    private void Start()
    {
        m_DishRects = new RectTransform[m_DishImages.Length];
        m_FruitRects = new RectTransform[m_FruitImages.Length];
        // Both rect arrays are filled in one loop over the dish count, so the fruit image array
        // needs at least that many entries.
        for (int i = 0; i < m_DishImages.Length; i++)
        {
            m_DishRects[i] = m_DishImages[i].rectTransform;
            m_FruitRects[i] = m_FruitImages[i].rectTransform;
        }
    }

    private void ChargeCorrect()
    {
        // Builds a key from the last character of each placed item's name, in slot order, and
        // leaves at once if any slot is empty. For example, "Dish1" to "Dish4" in slots 0 to 3
        // give "1234", which solves the puzzle.
        string nowKey = string.Empty;
        for (int i = 0; i < m_myKey.Length; i++)
        {
            if (m_myKey[i] == null)
            {
                return;
            }else
            {
                nowKey += m_myKey[i].m_ItemName[m_myKey[i].m_ItemName.Length - 1];
            }
        }

        if(nowKey.Equals("1234"))
        {
            for (int i = 0; i < m_DishImages.Length; i++)
            {
                m_DishImages[i].HideImage(false);
                m_FruitImages[i].HideImage(false);   
            }

            m_HandPaintImage.ShowImage(true);
            m_Mission.m_HandImages[1].Visiable();
            for (int i = 0; i < m_Mission.m_DishImages.Length; i++)
            {
                m_Mission.m_DishImages[i].InVisiable();
                m_Mission.m_FruitImages[i].InVisiable();
            }
        }
    }

    public void Btn_OpenWindow()
    {
        m_WindowImages[0].raycastTarget=
            m_WindowImages[1].raycastTarget = false;
        m_WindowImages[0].GetComponent<PlayFrameBySprites>().Play();
        m_WindowImages[1].GetComponent<PlayFrameBySprites>().Play();

        m_HandTipImage.ShowImage(true);

        m_Mission.m_WindowImages[0].InVisiable();
        m_Mission.m_WindowImages[1].InVisiable();
        m_Mission.m_WindowImages[2].Visiable();
        m_Mission.m_WindowImages[3].Visiable();
        m_Mission.m_HandImages[0].Visiable();
    }

    public void Btn_GetHandTip()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Tip", m_TipSprite,ItemType.Tip, m_TipSpriteBig));
        m_HandTipImage.HideImage(false);
        for (int i = 0; i < m_DishImages.Length; i++)
        {
            m_DishImages[i].ShowImage(true);
        }
        m_Mission.m_HandImages[0].InVisiable();
        for (int i = 0; i < m_Mission.m_DishImages.Length; i++)
        {
            m_Mission.m_DishImages[i].Visiable();
        }
    }

    public void Btn_DishClick(int index)
    {
        if(m_myKey[index]==null)
        {
            // An empty dish only accepts the selected bag item if its name starts with "Dish";
            // otherwise the click does nothing.
            if (m_Mission.m_Bag.m_SelectedItem == null || !m_Mission.m_Bag.m_SelectedItem.m_Info.m_ItemName.StartsWith("Dish"))
                return;
            ItemInfo nowDish = m_Mission.m_Bag.m_SelectedItem.m_Info;
            m_Mission.m_Bag.UseItem(true);
            m_myKey[index] = nowDish;
            // The name's last digit picks the fruit. "Dish3" gives idx 2, so fruit 2 is moved
            // under the clicked dish and centred horizontally, keeping its height.
            string num = nowDish.m_ItemName[nowDish.m_ItemName.Length - 1].ToString();
            int idx = int.Parse(num)-1;

            m_FruitRects[idx].SetParent(m_DishRects[index], false);
            m_FruitRects[idx].anchoredPosition = new Vector2(0, m_FruitRects[idx].anchoredPosition.y);
            m_FruitImages[idx].ShowImage();
            m_Mission.m_FruitRects[idx].SetParent(m_Mission.m_DishRects[index]);
            m_Mission.m_FruitRects[idx].anchoredPosition = new Vector2(0, m_Mission.m_FruitRects[idx].anchoredPosition.y);
            
            m_Mission.m_FruitImages[idx].Visiable();
            // This runs after the slot is filled so that the check sees the new item.
            ChargeCorrect();
        }else
        {
            // Clicking a filled dish returns its item to the bag, hides its fruit and empties the
            // slot.
            ItemInfo nowDish = m_myKey[index];
            m_Mission.m_Bag.GetItem(nowDish);
            string num = nowDish.m_ItemName[nowDish.m_ItemName.Length-1].ToString();
            int idx = int.Parse(num) - 1;
            m_FruitImages[idx].HideImage();
            m_myKey[index] = null;
            m_Mission.m_FruitImages[idx].InVisiable();

        }
    }

    public void Btn_GetHandPaint()
    {
        m_Mission.m_Bag.GetItem(new ItemInfo("Paint", m_PaintSprite, ItemType.Normal, null));
        m_HandPaintImage.HideImage(false);
        m_Mission.m_HandImages[1].InVisiable();
    }
}
