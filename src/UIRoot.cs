/*
 * Drives the game's shared UI layer through a static Instance. Init must run before any other
 * member, because it assigns Instance and builds the reusable paused DOTween tweens and sequences.
 * The click effect, floating tip, loading spinner, dark mask and level-switch dialog later restart
 * these tweens instead of creating new ones. Open panels and pop close actions sit on two stacks,
 * so the close buttons always act on the most recent entry and hide when their stack empties. The
 * dialog keeps Yes and Cancel callbacks, and its close sequence runs the chosen one when it
 * finishes.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 游戏界面根节点
/// </summary>
public class UIRoot : MonoBehaviour
{
    /// <summary>
    /// 实例化
    /// </summary>
    public static UIRoot Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// 切换关卡遮罩图片
    /// </summary>
    public Image m_CWMaskImage;

    /// <summary>
    /// 点击特效遮罩图片
    /// </summary>
    public Image m_ClickEffectImage;

    /// <summary>
    /// 帮助按钮ui图片
    /// </summary>
    public Image m_HelpBtnImage;

    /// <summary>
    /// 主页按钮ui图片
    /// </summary>
    public Image m_HomeBtnImage;

    /// <summary>
    /// 黑色遮罩图片
    /// </summary>
    public Image m_DarkMaskImage;

    /// <summary>
    /// 浮动提示背景图片
    /// </summary>
    public Image m_FloatingTipBgImage;

    /// <summary>
    /// 提示次数计数UI文本
    /// </summary>
    public Text m_HelpCountText;

    /// <summary>
    /// 浮动提示文本
    /// </summary>
    public Text m_FloatingText;

    /// <summary>
    /// 切换关卡标题文本
    /// </summary>
    public Text m_CWTitleText;

    /// <summary>
    /// 切换关卡文本
    /// </summary>
    public Text m_CWContent;

    /// <summary>
    /// 切换关卡是按钮文本
    /// </summary>
    public Text m_CWYesText;

    /// <summary>
    /// 切换关卡否按钮文本
    /// </summary>
    public Text m_CWCancelText;

    /// <summary>
    /// 切换关卡确定按钮文本
    /// </summary>
    public Text m_CWOkText;

    /// <summary>
    /// 关卡Panel
    /// </summary>
    public RectTransform m_MissionPanel;

    /// <summary>
    /// 普通Panel
    /// </summary>
    public RectTransform m_CommonPanel;

    /// <summary>
    /// Window专用Panel
    /// </summary>
    public RectTransform m_WindowPanel;

    /// <summary>
    /// 主要用于做点击特效控件和关闭按钮Panel
    /// </summary>
    public RectTransform m_TopPanel;

    /// <summary>
    /// Loading画面旋转图片
    /// </summary>
    public RectTransform m_LoadingTrans;

    /// <summary>
    /// 切换关卡标题控件
    /// </summary>
    public RectTransform m_CWTitleTrans;

    /// <summary>
    /// 切换关卡文本控件
    /// </summary>
    public RectTransform m_CWContentTrans;

    /// <summary>
    /// 切换关卡关闭按钮
    /// </summary>
    public RectTransform m_CWCloseTrans;

    /// <summary>
    /// 浮动提示信息的Text
    /// </summary>
    RectTransform m_FloatingTextTrans;

    /// <summary>
    /// 浮动提示背后的mask
    /// </summary>
    RectTransform m_FloatingMaskTrans;
    
    /// <summary>
    /// 点击产生的特效
    /// </summary>
    RectTransform m_ClickEffectTrans;

    #region GameObject
    /// <summary>
    /// Loading screen的游戏物体
    /// </summary>
    public GameObject m_LoadingGo;

    /// <summary>
    /// 切换关卡页面Go
    /// </summary>
    public GameObject m_CWGo;

    /// <summary>
    /// 切换关卡页面Yes/CancelGo
    /// </summary>
    public GameObject m_CWYesCancelGo;

    /// <summary>
    /// 切换关卡页面只有CancelGo
    /// </summary>
    public GameObject m_CWCancelGo;

    /// <summary>
    /// Panel的关闭按钮Go 在panel关闭时而PanelStack没有东西时进去隐藏状态
    /// </summary>
    public GameObject m_PanelCloseGo;

    /// <summary>
    /// Pop的关闭按钮Go 在Pop关闭时而PopStack没有东西时进去隐藏状态
    /// </summary>
    public GameObject m_OtherCloseGo;

    /// <summary>
    /// 开启hint时的Mask
    /// </summary>
    public GameObject m_AdMaskGo;

    /// <summary>
    /// 帮助按钮
    /// </summary>
    public GameObject m_HelpBtnGo
    {
        get;
        private set;
    }

    /// <summary>
    /// 主页按钮
    /// </summary>
    public GameObject m_HomeBtnGo
    {
        get;
        private set;
    }
    #endregion

    /// <summary>
    /// Used by ShowClickEffect to test whether a click landed on any raycast-target UI graphic.
    /// </summary>
    public GraphicRaycaster m_GraphicRaycast;

    /// <summary>
    /// UIRoot的Canvas
    /// </summary>
    public Canvas m_Canvas
    {
        get;
        private set;
    }

    #region 只读Tween或Sequnece
    /// <summary>
    /// 黑色遮罩的Tween
    /// </summary>
    Tweener m_DarkTweener;

    /// <summary>
    /// 浮动提示的Sequence
    /// </summary>
    Sequence m_FloatingSequence;

    /// <summary>
    /// 切换关卡关闭按钮Sequence
    /// </summary>
    Sequence m_CWCloseSequence;

    /// <summary>
    /// 切换关卡打开按钮Sequence
    /// </summary>
    Sequence m_CWOpenSequence;
    #endregion

    #region 只读Stack
    /// <summary>
    /// 顺序开启的Panel，用于实现ClosePanel
    /// </summary>
    Stack<PanelBase> m_PanelCloseStacks = new Stack<PanelBase>();

    /// <summary>
    /// 顺序开启的Pop，用于实现ClosePop
    /// </summary>
    Stack<Action> m_PopCloseStacks = new Stack<Action>();
    #endregion

    /// <summary>
    /// 切换关卡确定动作
    /// </summary>
    Action m_YesCallback;

    /// <summary>
    /// 切换关卡关闭动作
    /// </summary>
    Action m_CancelCallback;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Instance is only set here, so UIRoot.Instance stays null for other code until Init has
        // been called.
        Instance = this;
        m_Canvas = GetComponent<Canvas>();

        m_ClickEffectTrans = m_ClickEffectImage.rectTransform;
        m_FloatingMaskTrans = m_FloatingTipBgImage.rectTransform;
        m_FloatingTextTrans = m_FloatingText.rectTransform;
        m_HomeBtnGo = m_HomeBtnImage.gameObject;
        m_HelpBtnGo = m_HelpBtnImage.gameObject;

        //设置浮动提示的Sequence
        m_FloatingSequence = DOTween.Sequence().Append(m_FloatingText.DOFade(0, 3)).Insert(0, m_FloatingTipBgImage.DOFade(0, 3)).Insert(0, m_FloatingMaskTrans.DOLocalMoveY(100, 3)).SetAutoKill(false).Pause();
        //设置Loading图片旋转的Tween
        m_LoadingTrans.DORotate(new Vector3(0, 0, -360), 1, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1).SetAutoKill(false).Pause();
        //设置点击产生的特效Tween
        m_ClickEffectTrans.sizeDelta = new Vector2(64, 64);
        // Auto-kill is off, so these tweens survive finishing and can be replayed by DORestart on
        // the transform. The size shrinks from 64x64 to 0 in 0.25 seconds while the image spins
        // endlessly.
        m_ClickEffectTrans.DOSizeDelta(new Vector2(0, 0), 0.25f).SetAutoKill(false).SetEase(Ease.Linear).Pause();
        m_ClickEffectTrans.DORotate(new Vector3(0, 0, 360), 0.1f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart).SetAutoKill(false).Pause();
        // Sends the finite shrink tween to its end, so the effect starts at zero size until the
        // first click.
        m_ClickEffectTrans.DOComplete();

        //设置黑色遮罩的Tween
        m_DarkTweener = m_DarkMaskImage.DOFade(1, 0.1f).SetLoops(2, LoopType.Yoyo).SetAutoKill(false).OnComplete(() => m_DarkMaskImage.raycastTarget = false).Pause();  
        //设置切换关卡关闭的Sequence
        m_CWCloseSequence = DOTween.Sequence().Append(m_CWCloseTrans.DOAnchorPosY(15,0.10f).SetLoops(2, LoopType.Yoyo)).Append(m_CWContentTrans.DOAnchorPosY(450, 0.2f)).Append(m_CWTitleTrans.DOAnchorPosY(370, 0.1f)).Insert(0, m_CWMaskImage.DOFade(0, 0.5f)).SetAutoKill(false).OnComplete(()=>
        {
            // Both callbacks are checked, but Btn_CWYes clears the Cancel callback and
            // Btn_CWCancel clears the Yes one before restarting this sequence, so only the chosen
            // action runs. Both are then nulled so a later dialog can't repeat them.
            if (m_YesCallback !=null) m_YesCallback();
            if (m_CancelCallback !=null) m_CancelCallback();
            m_CancelCallback = m_YesCallback = null;
            m_CWGo.SetActive(false);
        }).Pause();
        //设置切换关卡打开的Sequence
        m_CWOpenSequence = DOTween.Sequence().Append(m_CWTitleTrans.DOAnchorPosY(277, 0.1f)).Append(m_CWContentTrans.DOAnchorPosY(0, 0.4f).SetEase(Ease.OutBounce)).Insert(0, m_CWMaskImage.DOFade(0.5f, 1)).SetAutoKill(false).Pause();
    }

    /// <summary>
    /// 展示点击特效
    /// </summary>
    public void ShowClickEffect()
    {
        // Raycasts the UI under the mouse, and any hit returns early, so the effect only plays on
        // clicks that land on no raycast-target graphic.
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        m_GraphicRaycast.Raycast(eventData, results);
        if (results.Count>0) return;

        Vector2 point;
        // Converts the screen point into m_TopPanel's local space using the canvas camera, so the
        // effect appears under the pointer.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(m_TopPanel, eventData.position, m_Canvas.worldCamera, out point);
        m_ClickEffectTrans.anchoredPosition = point;
        // DORestart(true) replays every tween targeting this transform, both the shrink and the
        // spin, from the start.
        m_ClickEffectTrans.DORestart(true);
    }

    /// <summary>
    /// 通过textId来展示浮动信息
    /// </summary>
    /// <param name="TextId">需要配置</param> 
    /// <param name="restart">默认立即刷新动画进度为开头</param> 
    public void ShowFloatingText(TextID TextId, bool restart = true)
    {
        m_FloatingText.SetText(TextId);
        // Sizes the background to the text's preferred size plus 50 in each dimension. For
        // example, 200x40 text gives a 250x90 background. With restart false only the text and
        // size change, and the sequence keeps its current progress.
        m_FloatingMaskTrans.sizeDelta = new Vector2(m_FloatingText.preferredWidth+50, m_FloatingText.preferredHeight+50);
        if (restart) m_FloatingSequence.Restart(true);
    }

    /// <summary>
    /// 通过String来展示浮动信息
    /// </summary>
    /// <param name="Text">需要输入的文本</param>
    /// <param name="restart">默认立即刷新动画进度为开头</param>
    public void ShowFloatingText(string Text, bool restart = true)
    {
        m_FloatingText.text = Text;
        m_FloatingMaskTrans.sizeDelta = new Vector2(m_FloatingText.preferredWidth+50, m_FloatingText.preferredHeight+50);
        if (restart) m_FloatingSequence.Restart(true);
    }

    #region 管理关卡Mission
    /// <summary>
    /// 开启新关卡
    /// </summary>
    /// <param name="mission">目标关卡</param>
    public void NewMission(MissionName mission)
    {
        // The mask jumps to opaque black and then fades to transparent over 2 seconds, covering
        // the swap from the old level to the new one.
        m_DarkMaskImage.color = Color.black;
        m_PanelCloseGo.SetActive(false);
        m_OtherCloseGo.SetActive(false);
        // Clearing the stacks drops entries from the previous level without calling any pop close
        // action, and both close buttons are hidden to match.
        m_PanelCloseStacks.Clear();
        m_PopCloseStacks.Clear();
        MissionManager.Instance.CloseMissionNow();
        MissionManager.Instance.OpenMission<MissionBase>(mission);
        m_DarkMaskImage.DOFade(0, 2).SetEase(Ease.Linear);
        // Reads the stored tip count, shown as 0 when no value has been saved.
        m_HelpCountText.text = PlayerPrefs.GetInt("TipCount", 0).ToString();
    }

    /// <summary>
    /// 当条件达成时开启帮助按钮,主页按钮
    /// </summary>
    public void MissionStart()
    {
        m_HelpBtnGo.SetActive(true);
        m_HomeBtnGo.SetActive(true);
        m_HelpCountText.text = PlayerPrefs.GetInt("TipCount", 0).ToString();
    }
    /// <summary>
    /// 返回主页
    /// </summary>
    public void BackToStart()
    {
        // Like NewMission, this discards the panel and pop stacks without invoking their close
        // actions.
        m_HelpBtnGo.SetActive(false);
        m_HomeBtnGo.SetActive(false);
        m_PanelCloseGo.SetActive(false);
        m_OtherCloseGo.SetActive(false);
        m_PanelCloseStacks.Clear();
        m_PopCloseStacks.Clear();
    }
    #endregion

    /// <summary>
    /// 打开loading画面
    /// </summary>
    public void ShowLoading()
    {
        // The spinner makes one full -360 degree turn per second without end. CloseLoading pauses
        // it.
        m_LoadingTrans.DORestart(true);
        m_LoadingGo.SetActive(true);
    }

    /// <summary>
    /// 关闭loading画面
    /// </summary>
    public void CloseLoading()
    {
        m_LoadingTrans.DOPause();
        m_LoadingGo.SetActive(false);
    }

    /// <summary>
    /// PanelBase打开
    /// </summary>
    /// <param name="PanelBase">PanelBase</param>
    public void OpenPanel(PanelBase PanelBase)
    {
        // Opening a panel first runs every pending pop close action. The panel is pushed right
        // away, even if it only appears after the dark fade.
        CloseAllPop();
        m_PanelCloseStacks.Push(PanelBase);
        if (PanelBase.m_IsDrakOpenClose[0])
        {
            m_DarkMaskImage.raycastTarget = true;
            // The dark tweener fades the mask to black in 0.1 seconds and back again. This handler
            // fires after the first step, when the screen is fully black, so the panel appears
            // hidden by the mask. The handler then removes itself so the fade-back step doesn't
            // repeat it. raycastTarget blocks clicks during the fade, and the tweener's OnComplete
            // turns it off again.
            m_DarkTweener.OnStepComplete(() =>
            {
                if (!m_PanelCloseGo.activeInHierarchy) m_PanelCloseGo.SetActive(true);
                PanelBase.gameObject.SetActive(true);
                m_DarkTweener.OnStepComplete(null);
            });
            m_DarkMaskImage.DORestart(true);
        }
        else
        {
            if (!m_PanelCloseGo.activeInHierarchy) m_PanelCloseGo.SetActive(true);
            PanelBase.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// PanelBase关闭
    /// </summary>
    public void ClosePanel()
    {
        // Must only be called while a panel is open, because Stack.Pop throws on an empty stack.
        // The close button hides as soon as the last panel is popped, before any fade finishes.
        PanelBase PanelBase = m_PanelCloseStacks.Pop();
        if (m_PanelCloseStacks.Count<=0) m_PanelCloseGo.SetActive(false);
        if (PanelBase.m_IsDrakOpenClose[1])
        {
            m_DarkMaskImage.raycastTarget = true;
            // Same one-shot handler as in OpenPanel: the panel's Close runs while the screen is
            // fully black.
            m_DarkTweener.OnStepComplete(() =>
            {                
                PanelBase.Close();
                m_DarkTweener.OnStepComplete(null);
            });
            m_DarkMaskImage.DORestart(true);
        }
        else
        {
            PanelBase.Close();
        }
    }

    /// <summary>
    /// PopBase打开
    /// </summary>
    /// <param name="Close">关闭动作</param>
    public void OpenPop(Action Close)
    {
        // Collapses the bag window before pushing the pop. GetWindow returns null for a window
        // never opened through WindowManager, so the bag must have been opened earlier.
        WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag).CloseBig();
        m_PopCloseStacks.Push(Close);
        if (!m_OtherCloseGo.activeInHierarchy) m_OtherCloseGo.SetActive(true);
    }

    /// <summary>
    /// PopBase关闭
    /// </summary>
    public void ClosePop()
    {
        // Pops and immediately invokes the most recent close action. An empty stack throws, so
        // this relies on the close button only being visible while pops exist.
        m_PopCloseStacks.Pop()();
        if (m_PopCloseStacks.Count <=0)
        {
            m_OtherCloseGo.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭所有Pop，并重置帮助按钮和主页按钮
    /// </summary>
    public void CloseAllPop()
    {
        while (m_PopCloseStacks.Count > 0) m_PopCloseStacks.Pop()();
        // After every close action has run newest first, the help and home buttons are made
        // clickable and white again, whatever state they were left in.
        m_HelpBtnImage.raycastTarget = m_HomeBtnImage.raycastTarget = true;
        m_HelpBtnImage.color = m_HomeBtnImage.color = Color.white;
        m_OtherCloseGo.SetActive(false);
    }

    /// <summary>
    /// 打开切换场景的确认面板，只会出现Ok
    /// </summary>
    private void OpenCWOk()
    {
        m_CWOkText.SetText(TextID.Ok);
        m_CWCancelGo.SetActive(true);
        m_CWYesCancelGo.SetActive(false);
        m_CWGo.SetActive(true);
        // The open sequence slides the title to y 277, bounces the content to y 0, and fades the
        // mask to half opacity over 1 second.
        m_CWOpenSequence.Restart(true);
    }

    /// <summary>
    /// 打开切换场景的确认面板，会出现Yes/Cancel
    /// </summary>
    private void OpenCWYesCancel()
    {
        m_CWYesText.SetText(TextID.Yes);
        m_CWCancelText.SetText(TextID.Cancel);
        m_CWYesCancelGo.SetActive(true);
        m_CWCancelGo.SetActive(false);
        m_CWGo.SetActive(true);
        m_CWOpenSequence.Restart(true);
    }

    /// <summary>
    /// 当网络出错时展示
    /// </summary>
    public void ShowConnectionFailed()
    {
        // No callback is set here, so closing this dialog only hides it. Loading is closed first
        // so the spinner doesn't stay up behind the dialog.
        m_CWTitleText.text = "Connection Failed";
        m_CWContent.text = "Connection Failed, Please try again or check your internet connection.";
        CloseLoading();
        OpenCWOk();
    }
    #region Btn

    /// <summary>
    /// 按钮——询问是否关闭当前关卡
    /// </summary>
    public void Btn_ShowCloseConfirm()
    {
        m_CWTitleText.text = string.Empty;
        m_CWContent.SetText(TextID.CloseMissionText);
        // Only the Yes callback is set. Its action returns to the start screen through
        // GameManager.
        m_YesCallback = CloseConfirmYesCallback;
        SoundManager.Instance.PlayButtonEffect();
        OpenCWYesCancel();
    }
    /// <summary>
    /// 回调——关闭当前关卡
    /// </summary>
    private void CloseConfirmYesCallback()
    {
        GameManager.Instance.BackToStart();
    }

    /// <summary>
    /// 按钮——关闭一个PanelBase
    /// </summary>
    public void Btn_PanelClose()
    {
        SoundManager.Instance.PlayButtonEffect();
        ClosePanel();
    }

    /// <summary>
    /// 按钮——关闭一个PopBase
    /// </summary>
    public void Btn_OtherClose()
    {
        SoundManager.Instance.PlayButtonEffect();
        ClosePop();
    }

    /// <summary>
    /// 按钮——开启一个提示
    /// </summary>
    public void Btn_ShowTip()
    {
        SoundManager.Instance.PlayButtonEffect();
        WindowManager.Instance.OpenWindow<Window_Tips>(WindowName.Window_Tips);
    }


    /// <summary>
    /// 按钮——切换关卡Yes，如果关闭的Sequence在播放则什么都不执行
    /// </summary>
    public void Btn_CWYes()
    {
        SoundManager.Instance.PlayButtonEffect();
        // Completing the open sequence first jumps the dialog to its fully open layout, so the
        // close animation starts from a known position. The IsPlaying check ignores repeated
        // presses, so the callback runs only once.
        m_CWOpenSequence.Complete();
        if (!m_CWCloseSequence.IsPlaying())
        {
            m_CancelCallback = null;
            m_CWCloseSequence.Restart(true);
        }
    }

    /// <summary>
    /// 按钮——切换关卡Cancel，如果关闭的Sequence在播放则什么都不执行
    /// </summary>
    public void Btn_CWCancel()
    {
        SoundManager.Instance.PlayButtonEffect();
        m_CWOpenSequence.Complete();
        if (!m_CWCloseSequence.IsPlaying())
        {
            // Mirror of Btn_CWYes: discarding the Yes callback leaves only Cancel to run when the
            // close sequence completes.
            m_YesCallback = null;
            m_CWCloseSequence.Restart(true);
        }
    }
    #endregion
}
