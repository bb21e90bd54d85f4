/*
 * Plays the shared button click sound whenever this object is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class UIPlaySound : MonoBehaviour , IPointerClickHandler
{
    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        SoundManager.Instance.PlayButtonEffect();
    }

}
