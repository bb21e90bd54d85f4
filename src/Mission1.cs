/*
 * Sets up the first level when it starts. It prepares the wall eraser's texture and starts the
 * chain pieces swinging back and forth forever.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 第一关，开始时播放链条摆动的动画
/// </summary>
public class Mission1 : MissionBase
{
    /// <summary>
    /// 小刀图片
    /// </summary>
    public Image m_KnifeImage;

    /// <summary>
    /// 打开的箱子图片
    /// </summary>
    public Image m_BoxOpenImage;

    /// <summary>
    /// 打开状态的线图片
    /// </summary>
    public Image m_LineOpenImage;

    /// <summary>
    /// 关闭状态的线图片
    /// </summary>
    public Image m_LineCloseImage;

    /// <summary>
    /// 关闭的大门图片
    /// </summary>
    public Image m_DoorCloseImage;

    /// <summary>
    /// 链条的Tran
    /// </summary>
    public RectTransform[] m_ChainTranes;

    /// <summary>
    /// 橡皮擦功能
    /// </summary>
    public UIWallEarser m_WallEarser;

    private void Start()
    {
        m_WallEarser.InitTex();
        // Each chain piece rotates to a small Z angle of 1 to 5 degrees over 2 seconds, and a loop
        // count of -1 with Yoyo swings it back and forth without end. The delays of 0, 0.5 and 1
        // second stagger the pieces so they don't swing in step. The array needs at least five
        // entries.
        m_ChainTranes[0].DORotate(new Vector3(0, 0, 2), 2, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(1);
        m_ChainTranes[1].DORotate(new Vector3(0, 0, 4), 2, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        m_ChainTranes[2].DORotate(new Vector3(0, 0, 3), 2, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(0.5f);
        m_ChainTranes[3].DORotate(new Vector3(0, 0, 5), 2, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        m_ChainTranes[4].DORotate(new Vector3(0, 0, 1), 2, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(1);
    }
}
