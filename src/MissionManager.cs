/*
 * Loads a mission prefab by name, parents it under the UI root's mission panel and keeps it as the
 * single current mission until CloseMissionNow destroys it.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour
{
    public static MissionManager Instance { get; private set; }
    public RectTransform m_Root { get; private set; }
    public MissionBase m_MissionNow { get; private set; }

    public void Init()
    {
        Instance = this;
        m_Root = GameManager.Instance.m_UIRoot.m_MissionPanel;
    }

    public T OpenMission<T>(MissionName name) where T : MissionBase
    {
        GameObject WindowPrefab = Resources.Load<GameObject>(AppConst.MissionPath + name.ToString());
        if (WindowPrefab == null)
        {
            Debug.LogError(AppConst.MissionPath + "下不存在关卡预制体" + name.ToString());
            return null;
        }
        // Opening another mission replaces this reference without closing the previous one.
        m_MissionNow = GameObject.Instantiate(WindowPrefab).GetComponent<MissionBase>();
        m_MissionNow.transform.SetParent(m_Root, false);
        m_MissionNow.Init(this, name);
        m_MissionNow.Open();
        // Throws InvalidCastException if the prefab's MissionBase is not a T.
        return (T)m_MissionNow;
    }

    public void CloseMissionNow()
    {
        m_MissionNow.Close();
        Destroy(m_MissionNow.gameObject);
        m_MissionNow = null;
    }
}
