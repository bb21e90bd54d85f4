using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission 2
/// </summary>
public class Mission2 : MissionBase {
    /// <summary>
    /// Window
    /// </summary>
    public Image[] m_WindowImages;
    
    /// <summary>
    /// Hands
    /// </summary>
    public Image[] m_HandImages;
    
    /// <summary>
    /// Dishes
    /// </summary>
    public Image[] m_DishImages;

    /// <summary>
    /// Fruits
    /// </summary>
    public Image[] m_FruitImages;
    
    /// <summary>
    /// Crow
    /// </summary>
    public Image m_CrowImage;
    
    /// <summary>
    /// Paper with pictures
    /// </summary>
    public Image m_PaperTipImage;
    
    /// <summary>
    /// Clothes after desktop is opened
    /// </summary>
    public Image m_TableOpenImage;
    
    /// <summary>
    /// Painting with figures will be displayed after the door is opened
    /// </summary>
    public Image m_PaintImage;
    
    /// <summary>
    /// Door is opened
    /// </summary>
    public Image m_DoorOpenImage;

    /// <summary>
    /// Dish rect
    /// </summary>
    [HideInInspector]
    public RectTransform[] m_DishRects;
    
    /// <summary>
    /// Fruit rect
    /// </summary>
    [HideInInspector]
    public RectTransform[] m_FruitRects;

    /// <summary>
    /// Window door panel
    /// </summary>
    public Panel2_Door m_PanelDoor;
    
    /// <summary>
    /// Whether to open the door
    /// </summary>
    [HideInInspector]
    public bool m_isOpenDoor = false;

    /// <summary>
    /// start
    /// </summary>
    private void Start() {
        m_DishRects = new RectTransform[m_DishImages.Length];
        m_FruitRects = new RectTransform[m_FruitImages.Length];
        for (int i = 0; i < m_DishImages.Length; i++) {
            m_DishRects[i] = m_DishImages[i].rectTransform;
            m_FruitRects[i] = m_FruitImages[i].rectTransform;
        }
    }

    /// <summary>
    /// Open window door
    /// </summary>
    public void Btn_OpenDoor() {
        if (m_isOpenDoor) {
            GameManager.Instance.GoNext();
        } else {
            m_PanelDoor.Open();
        }
    }
}
