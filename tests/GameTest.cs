using System;
using System.IO;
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

    protected string Screen { get { return Host.Screen; } }

    public void Dispose() { File.Delete(m_PrefsFile); }
}
