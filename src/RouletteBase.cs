/*
 * Rotary dial for entering a code. Dragging spins the dial, and releasing reads its angle as one
 * of m_Nums, writes it into the next m_Texts slot and springs the dial back to zero. After each
 * entry the slots are concatenated and compared with m_CorrectKey. A match locks input and calls
 * Success; filling every slot without a match flashes the digits red and then resets.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RouletteBase : MonoBehaviour, IDragHandler, IEndDragHandler
{
    private Image m_trigger;
    public Image m_ResetTrigger;
    public Text[] m_Texts;
    private RectTransform m_trans;
    public string[] m_Nums = new string[]{"","1","2","3","4","5","6","7","8","9","0"};
    public string m_CorrectKey;
    private int m_nowIndex;
    private float m_angle;


    protected void Start()
    {
        m_trigger = GetComponent<Image>();
        m_trans = m_trigger.rectTransform;
        // Each entry spans 360 / m_Nums.Length degrees; this stores half of that, and OnEndDrag
        // divides by 2 again.
        m_angle = 180f / m_Nums.Length;
    }

    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        m_trans.DOKill();
        m_trans.Rotate(new Vector3(0f, 0f, eventData.delta.x + eventData.delta.y / 2));
    }

    void IEndDragHandler.OnEndDrag(PointerEventData eventData)
    {
        Vector3 angles = m_trans.rotation.eulerAngles;
        // With 11 entries a slot is about 32.7 degrees, so z = 100 gives step 3.06, which rounds
        // to 3 and enters "3"; index 0, or 11 from near 360, enters nothing.
        float step = angles.z / m_angle / 2;
        int index = (int) step;
        if (step - index >= 0.5f) index++;
        if (index>0 && index<m_Nums.Length)
        {
            m_Texts[m_nowIndex].text = m_Nums[index];
            string tempKey = string.Empty;
            for (int i = 0; i < m_Texts.Length; i++) tempKey += m_Texts[i].text;
            if (tempKey.Equals(m_CorrectKey))
            {
                m_ResetTrigger.raycastTarget = m_trigger.raycastTarget = false;
                Success();
            }
            m_nowIndex++;
        }

        if (m_nowIndex >= m_Texts.Length && m_trigger.raycastTarget)
        {
            m_trigger.raycastTarget = false;
            for (int i = 1; i < m_Texts.Length; i++) m_Texts[i].DOBlendableColor(Color.red, 0.25f).SetLoops(4, LoopType.Yoyo);
            // Only the first text's flash triggers the reset, after its four loops end.
            m_Texts[0].DOBlendableColor(Color.red, 0.25f).SetLoops(4, LoopType.Yoyo).OnComplete(()=>Btn_Reset());
        }
        m_trans.DORotate(Vector3.zero, 0.1f);
    }

    protected virtual void Success()
    {
    }

    public void Btn_Reset()
    {
        m_nowIndex = 0;
        m_trigger.raycastTarget = true;
        for (int i = 0; i < m_Texts.Length; i++)
        {
            m_Texts[i].DOComplete();
            m_Texts[i].text = string.Empty;
        }
    }
}
