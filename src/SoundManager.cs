/*
 * Creates its own listener and two sources on Init, one looping for background music and one for
 * one-shot effects, and picks clips from the loaded array by fixed index.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    /// <summary>
    /// 音频监听
    /// </summary>
    public AudioListener m_AL;
    /// <summary>
    /// 背景音乐
    /// </summary>
    public AudioSource m_ASBGM;
    /// <summary>
    /// 音效
    /// </summary>
    public AudioSource m_ASEffect;
    /// <summary>
    /// 音频
    /// </summary>
    public AudioClip[] m_ACs;

    public void Init()
    {
        Instance = this;

        m_AL = gameObject.AddComponent<AudioListener>();

        m_ASBGM = gameObject.AddComponent<AudioSource>();
        m_ASEffect = gameObject.AddComponent<AudioSource>();

        // The Play methods index this array up to 3, so the sound folder needs at least four
        // clips.
        m_ACs = Resources.LoadAll<AudioClip>(AppConst.SoundPath);

        m_ASBGM.loop = true;
        m_ASBGM.playOnAwake = m_ASEffect.playOnAwake = false;

        PlayMainBGM();
    }

    public void PlayGetItem()
    {
        // With sound off, the Play methods return without touching the sources.
        if (!AppConst.IsOpenSound) return;
        m_ASEffect.PlayOneShot(m_ACs[3]);
    }

    public void PlayButtonEffect()
    {
        if (!AppConst.IsOpenSound) return;
        m_ASEffect.PlayOneShot(m_ACs[0]);
    }

    public void PlayMainBGM()
    {
        if (!AppConst.IsOpenSound)
        {
            return;
        }
        m_ASBGM.clip = m_ACs[2];
        m_ASBGM.Play();
    }

    public void PlayGameBGM()
    {
        if (!AppConst.IsOpenSound)
        {
            return;
        }
        m_ASBGM.clip = m_ACs[1];
        m_ASBGM.Play();
    }
    
    public void Stop()
    {
        // Pauses only the music; effects already playing continue.
        m_ASBGM.Pause();
    }
}
