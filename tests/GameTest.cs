using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the example's host on clean PlayerPrefs, and plays typed commands.</summary>
public abstract class GameTest : IDisposable
{
    readonly string m_PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    protected Host Host;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("LC_ALL", "en_US.UTF-8");
        Debug.Output = null;
        Restart();
    }

    /// <summary>A new run of the program on the same PlayerPrefs file.</summary>
    protected void Restart()
    {
        PlayerPrefs.FilePath = m_PrefsFile;
        Host = Host.Start();
    }

    protected void Play(params string[] commands)
    {
        foreach (string command in commands)
            Assert.Equal(string.Empty, Host.Execute(command));
    }

    /// <summary>The command once for each argument.</summary>
    protected void Repeat(string command, params int[] args)
    {
        foreach (int arg in args) Play(command + " " + arg);
    }

    protected string Screen { get { return Host.Screen; } }

    /// <summary>Starts the mission from the start screen and clicks through its opening talk.</summary>
    protected void StartMission(int number)
    {
        if (number > 1) Play("call Window_Start Btn_UnLockMission");
        for (int i = 1; i < number; i++) Play("call Window_Start Btn_Next");
        Play("call Window_Start Btn_MissionClick");
        SkipTalk();
    }

    protected void SkipTalk()
    {
        while (GameObject.Find("Window_Chat") != null) Play("call Window_Chat Btn_ContentClick");
    }

    /// <summary>Taps the bag's slot that holds the item, as a player who sees its icon would.</summary>
    protected void Select(string item)
    {
        int n = 0;
        foreach (Transform slot in Get<Transform>("Items"))
        {
            n++;
            BagItem bagItem = slot.GetComponent<BagItem>();
            if (bagItem.m_Info != null && bagItem.m_Info.m_ItemName == item)
            {
                Play("call BagItem#" + n + " Btn_ItemClick");
                return;
            }
        }
        Assert.Fail("no " + item + " in the bag");
    }

    /// <summary>A part no prefab holds, built in the loaded game as a prefab would hold it.</summary>
    protected T Build<T>(string name, Transform parent) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        T part = go.AddComponent<T>();
        Serialization.FillPlaceholders(part);
        return part;
    }

    protected T Get<T>(string name) { return PlayerLoop.Find(name, true).GetComponent<T>(); }

    /// <summary>The answer a paying device would give; only tests hand it in.</summary>
    protected void PaySucceeds(string id)
    {
        typeof(APaymentHelper).GetField("PayId", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, id);
        GameObject.Find("YJCallBackGo").SendMessage("PayResult", "{\"result\":\"0\",\"customParams\":\"" + id + "\"}");
    }

    public void Dispose() { File.Delete(m_PrefsFile); }
}
