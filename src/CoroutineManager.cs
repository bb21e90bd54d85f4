/*
 * Runs coroutines on this component and tracks the named ones in a dictionary, so starting a name
 * again stops its earlier run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineManager : MonoBehaviour
{
    public static CoroutineManager Instance { get; private set; }
    Dictionary<string, Coroutine> m_Coroutines = new Dictionary<string, Coroutine>();
    public void Init()
    {
        Instance = this;
    }

    public void AddCoroutine(string name, IEnumerator action)
    {
        RemoveCoroutine(name);
        var c= StartCoroutine(action);
        m_Coroutines.Add(name, c);
    }

    public void RemoveCoroutine(string name)
    {
        Coroutine cl;
        if (m_Coroutines.TryGetValue(name, out cl))
        {
            StopCoroutine(cl);
            m_Coroutines.Remove(name);
        }
    }

    public void DelayAction(int DelayFrame, Action Action)
    {
        // Delayed actions are not tracked and cannot be cancelled; with a DelayFrame of 0 or less
        // the loop is skipped and Action runs before DelayAction returns.
        StartCoroutine(DelayStart(DelayFrame, Action));
    }

    IEnumerator DelayStart(int DelayFrame, Action Action)
    {
        for (int i = 0; i < DelayFrame; i++)
            yield return null;
        Action();
    }
}
