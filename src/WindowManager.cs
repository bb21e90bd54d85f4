/*
 * Creates UI windows from Resources prefabs the first time they are opened and caches them by
 * WindowName. Later opens, closes and lookups reuse the same instance. Init reads the window panel
 * from GameManager's UIRoot, so that reference must be set before Init runs. GetWindow and
 * CloseWindow only find windows that have been opened at least once, since neither of them loads
 * prefabs.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Window管理类
/// </summary>
public class WindowManager : MonoBehaviour
{
    /// <summary>
    /// 实例化
    /// </summary>
    public static WindowManager Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// Window专用的panel
    /// </summary>
    public RectTransform m_Root
    {
        get;
        private set;
    }

    /// <summary>
    /// key:窗口名
    /// value:window
    /// 存储已经打开过的窗口
    /// </summary>
    Dictionary<WindowName, WindowBase> m_windowDic = new Dictionary<WindowName, WindowBase>();

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        Instance = this;
        m_Root = GameManager.Instance.m_UIRoot.m_WindowPanel;
    }

    /// <summary>
    /// 打开窗口
    /// 读取预制体->实例化预制体 窗口父物体设置成Window专用的panel
    /// 窗口初始化
    /// 如果重复打开则直接把窗口重新显示出来
    /// 如果读取不到窗口则报错
    /// </summary>
    /// <typeparam name="T">窗口类</typeparam>
    /// <param name="name">窗口名 用于读取预制体</param>
    public T OpenWindow<T>(WindowName name) where T : WindowBase
    {
        WindowBase window;
        if (!m_windowDic.TryGetValue(name, out window))
        {
            // The prefab path is AppConst.WindowPath followed by the enum name. For example,
            // WindowName.Window_Bag loads WindowPath + "Window_Bag".
            GameObject obj = Resources.Load<GameObject>(AppConst.WindowPath + name.ToString());
            if (obj == null)
            {
                Debug.LogError(AppConst.WindowPath + "下不存在窗口预制体" + name.ToString());
                // A failed load returns null without caching anything, so the next call tries
                // loading again.
                return null;
            }
            window = Instantiate(obj).GetComponent<WindowBase>();
            // Passing false keeps the prefab's own local layout instead of preserving its world
            // position.
            window.transform.SetParent(m_Root, false);
            m_windowDic.Add(name, window);
            window.Init(this, name);
        }
        // Open runs on every call, for a newly created window and for a cached one alike.
        window.Open();
        // The cast throws InvalidCastException if T doesn't match the cached window's type.
        // GetWindow's cast behaves the same way.
        return (T)window;
    }

    /// <summary>
    /// 关闭窗口
    /// 根据窗口名找到窗口并关闭
    /// </summary>
    /// <param name="name">窗口名</param>
    public void CloseWindow(WindowName name)
    {
        WindowBase window;
        if (!m_windowDic.TryGetValue(name, out window))
        {
            // Closing a name that was never opened only logs an error and does nothing else.
            Debug.LogError("不存在可关闭窗口：" + name.ToString());
            return;
        }
        else
        {
            window.Close();
        }
    }

    /// <summary>
    /// 获得窗口 用于在其它需要传值的类实例窗口中调用窗口传值方法
    /// </summary>
    /// <typeparam name="T">窗口类</typeparam>
    /// <param name="name">窗口名</param>
    public T GetWindow<T>(WindowName name) where T : WindowBase
    {
        WindowBase window;
        if (!m_windowDic.TryGetValue(name, out window))
        {
            Debug.LogWarning("不存在已打开窗口：" + name.ToString());
            return null;
        }
        else
        {
            return (T)window;
        }
    }
}
