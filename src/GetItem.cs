/*
 * Click handler that passes its item info to the mission's bag, then updates four
 * inspector-assigned Image groups: it fades some out, fades others in, and switches raycast
 * targeting on or off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class GetItem : MonoBehaviour, IPointerClickHandler
{
    public Image[] m_HideImages;
    public Image[] m_RayCastFalseImages;
    public Image[] m_ShowImages;
    public Image[] m_RayCastTrueImages;

    [SerializeField]
    public ItemInfo m_ItemInfo;
    public MissionBase m_Mission;

    public void OnPointerClick(PointerEventData eventData)
    {
        m_Mission.m_Bag.GetItem(m_ItemInfo);

        // The fades take one second, while the raycast changes below apply immediately.
        for (int i = 0; i < m_HideImages.Length; i++) m_HideImages[i].HideImage();
        for (int i = 0; i < m_ShowImages.Length; i++) m_ShowImages[i].ShowImage();
        for (int i = 0; i < m_RayCastTrueImages.Length; i++) m_RayCastTrueImages[i].raycastTarget = true;
        for (int i = 0; i < m_RayCastFalseImages.Length; i++) m_RayCastFalseImages[i].raycastTarget = false;
    }
}
