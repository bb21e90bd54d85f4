/*
 * Acts as the level's final panel. On Start it hides the close, help and home buttons, closes the
 * bag and opens the mission's second chat entry; Btn_Back advances the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel10_End : PanelBase {
    public Mission10 m_Mission;

    private void Start() {
        UIRoot.Instance.m_PanelCloseGo.SetActive(false);
        UIRoot.Instance.m_HelpBtnGo.SetActive(false);
        UIRoot.Instance.m_HomeBtnGo.SetActive(false);
        WindowManager.Instance.CloseWindow(WindowName.Window_Bag);

        m_Mission.m_Chat.OpenWindow(m_Mission.m_ChatDatas[1],null);
    }

    public void Btn_Back() {
        GameManager.Instance.GoNext();
    }
}
