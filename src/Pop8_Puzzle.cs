/*
 * Puzzle popup for Mission8: placing the bag's puzzle piece reveals it here, on the round table
 * and in the mission view, and unlocks three rotating plates. Each plate click turns the plate 30
 * degrees and advances a counter modulo 12; when all counters return to 0 the plates lock.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Pop8_Puzzle : PopBase
{
    public Image[] m_PlateImages;
    public Image m_PuzzleImage;

    private RectTransform[] m_PlateTrans;
    public Panel8_RoundTable m_PanelRoundTable;
    public Mission8 m_Mission;

    private string m_key = "000";
    /// <summary>
    /// Start offsets: 12 steps make a full turn, so the plates need 9, 5 and 2 clicks to reach 0.
    /// For example, 10 + 2 = 12, and 12 % 12 = 0.
    /// </summary>
    private int[] m_mykey = { 3, 7, 10 };

    private void Start()
    {
        m_PlateTrans = new RectTransform[m_PlateImages.Length];
        for (int i = 0; i < m_PlateTrans.Length; i++) m_PlateTrans[i] = m_PlateImages[i].rectTransform;
    }

    /// <summary>
    /// 放置拼图
    /// </summary>
    public void Btn_SetPuzzle()
    {
        if (m_Mission.m_Bag.IsSelect("Puzzle"))
        {
            m_Mission.m_Bag.UseItem(true);
            m_PuzzleImage.DOColor(Color.white, 1f);
            m_PuzzleImage.raycastTarget = false;
            m_PanelRoundTable.m_PuzzleImage.Visiable();
            m_Mission.m_PuzzleImage.color = Color.white;
            for (int i = 0; i < m_PlateImages.Length; i++) m_PlateImages[i].raycastTarget = true;
        }
    }

    /// <summary>
    /// 转盘
    /// </summary>
    public void Btn_RotatePlate(int index)
    {
        // The previous turn is completed first, so rapid clicks still add exactly 30 degrees each
        // and stay in step with the counter.
        m_PlateTrans[index].DOComplete();
        m_PlateTrans[index].DORotate(new Vector3(0, 0, -30f), 0.1f, RotateMode.LocalAxisAdd);
        m_mykey[index]++;
        m_mykey[index] %= 12;
        string tempKey = string.Empty;
        for (int i = 0; i < m_mykey.Length; i++) tempKey += m_mykey[i];
        // Counters of 10 or 11 add two digits, so the string can equal "000" only when all three
        // counters are 0.
        if (tempKey.Equals(m_key))
        {
            for (int i = 0; i < m_PlateImages.Length; i++) m_PlateImages[i].raycastTarget = false;
        }
    }
}
