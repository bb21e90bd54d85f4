/*
 * Base for popups: Open registers Close with UIRoot before showing the object, and setting
 * m_IsOver to true asks UIRoot to close the current pop.
 */
using UnityEngine;

public class PopBase : MonoBehaviour
{
    public bool m_IsOver
    {
        set
        {
            // Setting false does nothing, and an inactive pop never triggers a close.
            if (value && gameObject.activeInHierarchy) UIRoot.Instance.ClosePop();
        }
    }

    public virtual void Open()
    {
        UIRoot.Instance.OpenPop(Close);
        gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
