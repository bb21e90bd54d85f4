/*
 * A mission selection entry that shows the mission's image and name and starts that mission when
 * it is clicked. Its locked state is read from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionItem : MonoBehaviour
{
    public Image m_MissionImage;
    public Text m_Text;
    public MissionInfo m_Info { get; private set; }
    public GameObject m_LockedGo;

    public void Init(MissionInfo info)
    {
        m_Info = info;
        m_MissionImage.sprite = info.m_MissionSprite;
        m_LockedGo.SetActive(false);
        m_Text.text = info.m_MissionName.ToString();
        Refresh();
    }

    public void Refresh()
    {
        // The PlayerPrefs key is the mission name; a stored 0 or a missing key means locked.
        bool isShowLocked = PlayerPrefs.GetInt(m_Info.m_MissionName.ToString(), 0) == 0;
        m_LockedGo.SetActive(isShowLocked);
        // A locked entry stops receiving raycasts on its image, so clicks on it no longer reach
        // Btn_ItemClick.
        m_MissionImage.raycastTarget = !isShowLocked;
    }

	#region NGUI-回调事件
    public void Btn_ItemClick()
    {
        SoundManager.Instance.PlayButtonEffect();
        GameManager.Instance.StartMission(m_Info.m_MissionName);
    }
	#endregion
}
