/*
 * Drives the start screen through Play scripts, then checks the rendered Screen text, the
 * singleton managers and PlayerPrefs after each step. Restart is used to show which preferences
 * survive a relaunch, such as InstallTime, the Sound switch and the mission unlock flags. Mission
 * browsing is tracked by the Roman numeral in MissionIndex, which wraps between Ⅰ and Ⅹ.
 */
using UnityEngine;
using Xunit;

public class StartScreenTests : GameTest
{
    [Fact]
    public void StartOpensTheStartScreenOnMissionOneWithTextsSoundsAndPayment()
    {
        // The wait gives the scene time to run before anything is read.
        Play("wait 0.5");
        Assert.Contains("MissionIndex \"Ⅰ\"", Screen);
        Assert.Contains("MissionImage [Mission1]", Screen);
        Assert.Equal("Yes", LanguageManager.Instance.GetText("201"));
        Assert.Equal(4, SoundManager.Instance.m_ACs.Length);
        // Of the four clips, index 2 must be the one loaded on the background music source, and it
        // must be playing.
        Assert.Same(SoundManager.Instance.m_ACs[2], SoundManager.Instance.m_ASBGM.clip);
        Assert.True(SoundManager.Instance.m_ASBGM.isPlaying);
        Assert.NotNull(GameObject.Find("YJCallBackGo").GetComponent<YJCallBack>());
        // InstallTime must be non-empty after the first launch, and Restart must keep the same
        // value, because the store's one-day offer counts from it.
        string installed = PlayerPrefs.GetString("InstallTime");
        Assert.NotEmpty(installed);
        Restart();
        Assert.Equal(installed, PlayerPrefs.GetString("InstallTime"));
    }

    [Fact]
    public void BrowsingWrapsOverTenAndALockedMissionDoesNotStart()
    {
        // From mission Ⅰ, Btn_Pre wraps back to the tenth mission, which starts out locked.
        Play("call Window_Start Btn_Pre");
        Assert.Contains("MissionIndex \"Ⅹ\"", Screen);
        Assert.Contains("LockImage", Screen);
        Assert.Contains("MissionImage [Mission10]", Screen);
        var image = GameObject.Find("MissionImage").GetComponent<UnityEngine.UI.Image>();
        // A locked mission image is tinted grey at 0.4 and stops receiving raycasts.
        // Btn_MissionClick is still called directly to check that m_MissionNow stays null and the
        // screen stays on Ⅹ.
        Assert.Equal(new Color(0.4f, 0.4f, 0.4f, 1), image.color);
        Assert.False(image.raycastTarget);
        Play("call Window_Start Btn_MissionClick");
        Assert.Null(MissionManager.Instance.m_MissionNow);
        Assert.Contains("MissionIndex \"Ⅹ\"", Screen);
        // Btn_Next wraps Ⅹ forward to Ⅰ, which is unlocked, and the next press steps on to Ⅱ.
        Play("call Window_Start Btn_Next");
        Assert.Contains("MissionIndex \"Ⅰ\"", Screen);
        Assert.DoesNotContain("LockImage", Screen);
        Play("call Window_Start Btn_Next");
        Assert.Contains("MissionIndex \"Ⅱ\"", Screen);
    }

    [Fact]
    public void SoundSwitchStopsTheMusicAndIsRemembered()
    {
        Play("call Window_Start Btn_SoundClick");
        Assert.Contains("SoundBtnImage [SoundOff]", Screen);
        Assert.False(SoundManager.Instance.m_ASBGM.isPlaying);
        // Sound is stored as 0 when off, and the default of 1 means a missing key reads as on.
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
        // After Restart the saved switch must still show SoundOff and keep the music stopped, and
        // a second click must bring both back.
        Restart();
        Play("wait 0.5");
        Assert.Contains("SoundBtnImage [SoundOff]", Screen);
        Assert.False(SoundManager.Instance.m_ASBGM.isPlaying);
        Play("call Window_Start Btn_SoundClick");
        Assert.Contains("SoundBtnImage [SoundOn]", Screen);
        Assert.True(SoundManager.Instance.m_ASBGM.isPlaying);
    }

    [Fact]
    public void UnlockAllOpensEveryMissionAndLockAllKeepsMissionOneAndSound()
    {
        // Sound is turned off first, so the end of the test can show that Btn_LockMission leaves
        // the Sound preference alone.
        Play("call Window_Start Btn_SoundClick", "call Window_Start Btn_UnLockMission", "call Window_Start Btn_Pre");
        Assert.Contains("MissionIndex \"Ⅹ\"", Screen);
        Assert.DoesNotContain("LockImage", Screen);
        // Unlocking must write 1 under the key of every MissionName value.
        foreach (string name in System.Enum.GetNames(typeof(MissionName)))
            Assert.Equal(1, PlayerPrefs.GetInt(name));
        // After locking, two Btn_Next presses from Ⅹ reach Ⅱ, which shows LockImage again.
        // Mission1 keeps its flag at 1 while Mission10 goes back to 0.
        Play("call Window_Start Btn_LockMission", "call Window_Start Btn_Next", "call Window_Start Btn_Next");
        Assert.Contains("MissionIndex \"Ⅱ\"", Screen);
        Assert.Contains("LockImage", Screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mission10"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
    }
}
