/*
 * A string-plucking code lock. Each string click adds that string's index to a key and vibrates
 * the string. The sequence "5340" shows the broken guitar and its cotton in Pop4_Guitar and then
 * sets m_IsOver. Any other four plucks vibrate every string and reset the key. Triggers are
 * switched off during a vibration so that clicks cannot overlap.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Pop4_GuitarString : PopBase
{
    public Image[] m_GuitarStringTriggers;
    public RectTransform[] m_GuitarStringTrans;

    public Pop4_Guitar m_PopGuitar;

    /// <summary>
    /// Starts as null; in C#, concatenating onto null behaves like concatenating onto an empty
    /// string.
    /// </summary>
    private string m_myKey;
    private int m_nowIndex = 0;
    private string m_CorrectKey = "5340";

    public void Btn_PlayGuitar(int index)
    {
        m_myKey += index;
        m_nowIndex++;
        if (m_myKey.Equals(m_CorrectKey))
        {
            for (int i = 0; i < m_GuitarStringTriggers.Length; i++)
            {
                m_GuitarStringTriggers[i].raycastTarget = false;
            }

            if (m_PopGuitar == null)
                Debug.Log("PNULL");

            if (m_PopGuitar.m_BrokenImage == null)
                Debug.Log("BNULL");

            // Two yoyo loops take the string to x scale 1 and back, 0.1 s each way, before the
            // reward is shown.
            m_GuitarStringTrans[index].DOScaleX(1, 0.1f).SetLoops(2, LoopType.Yoyo).
                OnComplete(()=> {
                    m_PopGuitar.m_BrokenImage.ShowImage(false);
                    m_PopGuitar.m_CottonImage.ShowImage(true);
                    m_IsOver = true;
                });
        }else if(m_nowIndex>=m_CorrectKey.Length)
        {
            for (int i = 0; i < m_GuitarStringTriggers.Length; i++)
            {
                m_GuitarStringTriggers[i].raycastTarget = false;
            }

            for (int i = 1; i < m_GuitarStringTrans.Length; i++)
            {
                // Only string 0's tween turns the triggers back on. Every string uses the same 0.1
                // s timing, so they all finish together.
                m_GuitarStringTrans[i].DOScaleX(1, 0.1f).SetLoops(2, LoopType.Yoyo);
            }

            m_GuitarStringTrans[0].DOScaleX(1, 0.1f).SetLoops(2, LoopType.Yoyo).
                OnComplete(() => {
                    for (int i = 0; i < m_GuitarStringTriggers.Length; i++)
                    {
                        m_GuitarStringTriggers[i].raycastTarget = true;
                    }
                });
            
            m_myKey = string.Empty;
            m_nowIndex = 0;
        }
        else
        {
            m_GuitarStringTriggers[index].raycastTarget = false;
            m_GuitarStringTrans[index].DOScaleX(1, 0.1f).SetLoops(2, LoopType.Yoyo).
                OnComplete(() => { m_GuitarStringTriggers[index].raycastTarget = true; });
        }
    }
    
    /// <summary>
    /// Closing the popup discards a sequence that is only partly entered.
    /// </summary>
    private void OnDisable()
    {
        m_myKey = string.Empty;
        m_nowIndex = 0;
    }
}
