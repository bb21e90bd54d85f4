/*
 * Runs a light-flashing loop for the Mission8 view. Start launches a coroutine that never ends,
 * and on each one-second tick it may reset every light image to opaque white and fade it out over
 * one second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class Mission8 : MissionBase
{
    public Image m_BoxOpenImage;
    public Image m_PuzzleImage;
    public Image m_GlobeBoxOpenImage;
    public Image[] m_LightImages;

    void Start()
    {
        StartCoroutine(Flash());
    }

    //闪烁
    IEnumerator Flash()
    {
        while (true)//慢慢闪
        {
            // Integer Random.Range never returns 5, so a flash happens with a chance of one in
            // five on each tick.
            if (Random.Range(0, 5) == 0)
            {
                for (int i = 0; i < m_LightImages.Length; i++)
                {
                    m_LightImages[i].color = Color.white;
                    m_LightImages[i].DOFade(0, 1f);
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
