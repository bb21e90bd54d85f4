/*
 * Base for full panels. UIRoot opens them, Close hides the object, and setting m_IsOver to true
 * asks UIRoot to close the current panel.
 */
using UnityEngine;

public class PanelBase : MonoBehaviour
{
    /// <summary>
    /// 面板打开关闭检测标志,0表示打开,1表示关掉
    /// </summary>
    public bool[] m_IsDrakOpenClose = new bool[2];

    public bool m_IsOver
    {
        set
        {
            // Write-only flag: false does nothing, and true has no effect while the panel is
            // inactive in the hierarchy.
            if (value && gameObject.activeInHierarchy) UIRoot.Instance.ClosePanel();
        }
    }

    public virtual void Open()
    {
        UIRoot.Instance.OpenPanel(this);
    }

    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
