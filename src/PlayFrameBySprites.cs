/*
 * Animates a sprite sequence on the Image of the same object by moving an index forward or back on
 * a timer in Update. Play must run before any frame advances, because it is the only place that
 * fetches the Image, resets the index, step and timer, and shows the first sprite. An empty or
 * null m_Sprites makes Play throw at its first sprite lookup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 序列帧动画：Play从第一帧开始换Image的图片，Stop停在当前帧。
/// m_PlayType决定最后一帧之后怎么走（None停下，Repeat从头，PingPong往回），
/// m_EndType决定播完之后物体怎么处理（None不变，Disable隐藏，Destroy销毁）
/// </summary>
[RequireComponent(typeof(Image))]
public class PlayFrameBySprites : MonoBehaviour
{
    public Sprite[] m_Sprites;
    public float m_FrameTime = 0.1f;
    public PlayFrameType m_PlayType = PlayFrameType.None;
    public PlayFrameEndType m_EndType = PlayFrameEndType.None;

    Image m_image;
    bool m_isPlaying;
    int m_index;
    int m_step = 1;
    float m_timer;

    public void Play()
    {
        m_image = GetComponent<Image>();
        m_index = 0;
        m_step = 1;
        m_timer = 0;
        m_image.sprite = m_Sprites[m_index];
        m_isPlaying = true;
    }

    public void Stop()
    {
        m_isPlaying = false;
    }

    private void Update()
    {
        if (!m_isPlaying) return;
        m_timer += Time.deltaTime;
        // Catches up when one Update covers several frame times: with m_FrameTime 0.1 and
        // deltaTime 0.25, two frames advance and 0.05 carries over. It rechecks m_isPlaying
        // because End can stop play partway through the loop.
        while (m_isPlaying && m_timer >= m_FrameTime)
        {
            m_timer -= m_FrameTime;
            NextFrame();
        }
    }

    void NextFrame()
    {
        int next = m_index + m_step;
        if (next < 0 || next >= m_Sprites.Length)
        {
            if (m_PlayType == PlayFrameType.Repeat)
                next = 0;
            else if (m_PlayType == PlayFrameType.PingPong)
            {
                m_step = -m_step;
                // With 3 sprites at index 2 and step +1, next is 3, so the step becomes -1 and
                // next becomes 1; the clamp keeps a one-sprite array at index 0.
                next = Mathf.Clamp(m_index + m_step, 0, m_Sprites.Length - 1);
            }
            else
            {
                End();
                return;
            }
        }
        m_index = next;
        m_image.sprite = m_Sprites[m_index];
    }

    void End()
    {
        m_isPlaying = false;
        if (m_EndType == PlayFrameEndType.Disable)
            gameObject.SetActive(false);
        else if (m_EndType == PlayFrameEndType.Destroy)
            Destroy(gameObject);
    }
}
