/*
 * Base behaviour for a mission scene. Init stores the manager and mission name. Open shows the
 * mission, opens the bag and chat windows, and starts the first conversation. Close stops the ad
 * timer and empties the bag. Open has to run before Close, because Close uses the ad manager and
 * bag that Open stores.
 */
using UnityEngine;

public class MissionBase : MonoBehaviour
{
    public MissionName m_MissionName { get; private set; }
    public Sprite[] m_TipSprites;
    [SerializeField]
    public CSInfo[] m_CombiInfos;
    [SerializeField]
    public CSInfo[] m_SplitInfos;
    [SerializeField]
    public BagPopInfo[] m_BagPopInfos;
    [SerializeField]
    public ChatDatas[] m_ChatDatas;
    public Window_Bag m_Bag { get; private set; }
    public Window_Chat m_Chat { get; private set; }
    public AdManager m_AdManager { get; private set; }
    protected MissionManager m_manager { get; private set; }

    public virtual void Open()
    {
        gameObject.SetActive(true);
        // The ad manager is cached before the chat opens because the chat's callback uses it to
        // start the ad timer.
        m_AdManager = AdManager.Instance;
        m_Bag = WindowManager.Instance.OpenWindow<Window_Bag>(WindowName.Window_Bag);
        m_Chat = WindowManager.Instance.OpenWindow<Window_Chat>(WindowName.Window_Chat);
        //当前Chat的文本数组下标固定为0
        m_Chat.OpenWindow(m_ChatDatas[0], () => m_AdManager.StartTimer());
    }

    public virtual void Init(MissionManager manager, MissionName name)
    {
        m_manager = manager;
        m_MissionName = name;
    }

    public virtual void Close()
    {
        m_AdManager.StopTimer();
        m_Bag.Clear();
    }

    #region 全局特效-提示特效
    private void Update()
    {
        // Each press of the left mouse button, or a touch, shows the global click effect while the
        // mission object is active.
        if (Input.GetMouseButtonDown(0))
        {
            UIRoot.Instance.ShowClickEffect();
        }
    }
    #endregion
}
