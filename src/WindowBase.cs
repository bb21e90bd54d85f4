/*
 * Base for windows run by a WindowManager: Init stores the manager and name, Open shows the window
 * in front of its siblings, and Close hides it.
 */
using UnityEngine;

public class WindowBase : MonoBehaviour
{
    public WindowName m_WindowName { get; private set; }
    protected WindowManager m_manager { get; private set; }
    public virtual void Open()
    {
        if (gameObject.activeInHierarchy == false)
            gameObject.SetActive(true);
        // The last sibling draws on top.
        transform.SetAsLastSibling();
    }
    public virtual void Init(WindowManager manager, WindowName name)
    {
        m_manager = manager;
        m_WindowName = name;
    }
    public virtual void Close()
    {
        if (gameObject.activeInHierarchy == true)
            gameObject.SetActive(false);
    }

    public void Btn_CloseWindow()
    {
        SoundManager.Instance.PlayButtonEffect();
        // Closing goes through the manager, so Init must have run first.
        m_manager.CloseWindow(m_WindowName);
    }
}
