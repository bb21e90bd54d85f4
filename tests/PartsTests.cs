/*
 * Checks the shared pieces the rooms use, either through a room's own panels or on objects built
 * by hand under the current mission or the UI root. Built objects get their public fields set
 * directly and are then targeted by name with the same commands the rooms use. Restart between
 * parts gives a fresh game, and StartMission enters the named room. PlayerPrefs, the sound manager
 * and the coroutine manager are read directly to check effects that do not show on the screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The parts the rooms rest on, and the public calls no room reaches.</summary>
public class PartsTests : GameTest
{
    [Fact]
    public void WheelLocksWrapAndOpenOnlyOnTheirKey()
    {
        StartMission(1);
        // Submitting the code before any wheel has moved leaves the password view open.
        Play("call Pop1_Box Open", "call Pop1_Box Btn_OpenPasswords", "call Pop1_Box Btn_PasswordOver");
        Assert.NotNull(GameObject.Find("Pop1_Box/Password"));
        // Eleven clicks bring wheel 0 back round to show 1.
        for (int i = 0; i < 11; i++) Play("call Pop1_Box Btn_PasswordItemClick 0");
        Assert.Contains("Wheel0 \"1\"", Screen);
        // Together with the eleven earlier clicks this makes thirteen on wheel 0. That is ten more
        // than the three clicks in the room playthrough, so the same code is reached after one
        // full turn.
        Repeat("call Pop1_Box Btn_PasswordItemClick", 0, 0, 1, 2, 2, 2, 2, 2, 2, 2, 3, 3);
        Play("wait 1");
        Assert.Null(GameObject.Find("Pop1_Box/Password"));
        // Once the password view is gone, Btn_PasswordOver closes the whole box pop.
        Play("call Pop1_Box Btn_PasswordOver");
        Assert.Null(GameObject.Find("Pop1_Box"));

        Restart();
        StartMission(4);
        Play("call Panel4_GunBox Open", "call Pop4_GunBoxLock Open");
        // Seventeen clicks leave the first wheel showing 7, again one full turn past the room's
        // seven clicks.
        for (int i = 0; i < 17; i++) Play("call Pop4_GunBoxLock Btn_ItemClick 0");
        Assert.Contains("LockTexts0 \"7\"", Screen);
        Repeat("call Pop4_GunBoxLock Btn_ItemClick", 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2);
        Assert.NotNull(GameObject.Find("Pop4_GunBoxLock"));
        // This lock opens on the click that completes the code, with no wait and no submit button.
        Play("call Pop4_GunBoxLock Btn_ItemClick 3");
        Assert.Null(GameObject.Find("Pop4_GunBoxLock"));
    }

    [Fact]
    public void KeypadSetsBacksClearsAndOpensOnItsKeyInAnyCase()
    {
        StartMission(1);
        // Builds a bare keypad in the mission. Its key mixes letter cases, and it has a single
        // click trigger with a text label.
        PMBase pad = Build<PMBase>("Keypad", MissionManager.Instance.m_MissionNow.transform);
        pad.m_CorrectKeys = "a1B";
        pad.m_ClickTriggers = new[] { Build<Image>("Key1", pad.transform) };
        Build<Text>("Label", pad.m_ClickTriggers[0].transform).text = "1";
        // Btn_Back drops the last character: A, 7, back, 1 gives "A1".
        Play("call Keypad Btn_SetNum A", "call Keypad Btn_SetNum 7", "call Keypad Btn_Back", "call Keypad Btn_SetNum 1");
        Assert.Contains("ContentText \"A1\"", Screen);
        // After a clear, submitting empty input leaves no content text on screen.
        Play("call Keypad Btn_Clear", "call Keypad Btn_Right");
        Assert.DoesNotContain("ContentText", Screen);
        Play("call Keypad Btn_SetNum A", "call Keypad Btn_SetNum 1", "call Keypad Btn_SetNum b");
        // Once the input is as long as the key, the click triggers stop taking raycasts.
        Assert.False(pad.m_ClickTriggers[0].raycastTarget);
        Assert.Contains("ContentText \"A1b\"", Screen);
        // "A1b" is accepted against "a1B", so the comparison ignores case. Success removes the
        // label and the input.
        Play("call Keypad Btn_Right", "wait 2");
        Assert.DoesNotContain("Label", Screen);
        Assert.DoesNotContain("ContentText", Screen);

        // With auto success on, typing the last matching character opens the keypad without
        // Btn_Right.
        pad.m_IsAutoSuccess = true;
        Build<Text>("Label", pad.m_ClickTriggers[0].transform).text = "1";
        pad.m_ContentText.color = Color.white;
        Play("call Keypad Btn_Clear", "call Keypad Btn_SetNum a", "call Keypad Btn_SetNum 1", "call Keypad Btn_SetNum B", "wait 2");
        Assert.DoesNotContain("ContentText", Screen);
    }

    [Fact]
    public void PaintingCompletesAtTheRateNotBefore()
    {
        StartMission(1);
        Play("click Brush");
        UIWallEarser canvas = Build<UIWallEarser>("Canvas", MissionManager.Instance.m_MissionNow.transform);
        canvas.m_mission = (Mission1)MissionManager.Instance.m_MissionNow;
        // The Draw mode makes the canvas paint pixels in instead of erasing them, so the same
        // drags fill the texture.
        canvas.m_DrawType = UIDETB.DrawType.Draw;
        canvas.m_BrushScale = 30;
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(320, 320);
        RawImage image = canvas.gameObject.AddComponent<RawImage>();
        image.texture = Get<RawImage>("Wall").texture;
        Play("call BagItem#1 Btn_ItemClick", "drag Canvas 0 0");
        // The centre pixel becomes fully opaque while the corner stays clear, and the canvas is
        // not complete yet, so the brush is kept.
        Assert.Equal(1, canvas.m_nowTex.GetPixel(16, 16).a);
        Assert.Equal(0, canvas.m_nowTex.GetPixel(0, 0).a);
        Assert.Contains("Icon [Brush]", Screen);
        Play("drag Canvas -160 -160");
        Assert.DoesNotContain("Icon [Brush]", Screen);
    }

    [Fact]
    public void FrameAnimationsPlayOnceRepeatOrPingPongAndDisableOrDestroyAtTheEnd()
    {
        StartMission(1);
        Transform mission = MissionManager.Instance.m_MissionNow.transform;
        PlayFrameBySprites once = Build<PlayFrameBySprites>("Once", mission);
        PlayFrameBySprites pingPong = Build<PlayFrameBySprites>("PingPong", mission);
        PlayFrameBySprites gone = Build<PlayFrameBySprites>("Gone", mission);
        foreach (PlayFrameBySprites anim in new[] { once, pingPong, gone })
        {
            anim.gameObject.AddComponent<Image>();
            anim.m_Sprites = Get<Window_Start>("Window_Start").m_MissionSprites;
            // With 0.2-second frames, 1.9 s falls in frame slot 9 (1.9 / 0.2 = 9.5). That slot is
            // the tenth sprite, Mission10, for both the once and the ping-pong animation.
            anim.m_FrameTime = 0.2f;
        }
        once.m_EndType = PlayFrameEndType.Disable;
        pingPong.m_PlayType = PlayFrameType.PingPong;
        gone.m_EndType = PlayFrameEndType.Destroy;
        once.Play();
        pingPong.Play();
        gone.Play();
        Play("wait 1.9");
        Assert.Contains("Once [Mission10]", Screen);
        Assert.Contains("PingPong [Mission10]", Screen);
        Play("wait 0.2");
        // At 2.1 s the sprites have run out. The once animation is disabled (PlayerLoop.Find with
        // true still finds it), the Destroy one is gone, and the ping-pong one has turned back to
        // Mission9.
        Assert.Null(GameObject.Find("Once"));
        Assert.NotNull(PlayerLoop.Find("Once", true));
        Assert.Null(PlayerLoop.Find("Gone", true));
        Assert.Contains("PingPong [Mission9]", Screen);
        // Stop holds the current frame: a further second changes nothing.
        Play("call PingPong Stop", "wait 1");
        Assert.Contains("PingPong [Mission9]", Screen);
    }

    [Fact]
    public void TextsFollowTheLocaleAndAMissingIdIsLogged()
    {
        string[] locales = { "zh_CN", "de_DE", "ru_RU", "fr_FR", "ja_JP", "ko_KR", "pt_BR" };
        string[] yes = { "是", "Ja", "Да", "Oui", "はい", "예", "Yes" };
        for (int i = 0; i < locales.Length; i++)
        {
            // The locale comes from LC_ALL, and Restart builds a fresh game that reads it. Text id
            // 201 is the word for yes in each language, and the last locale expects the English
            // word.
            System.Environment.SetEnvironmentVariable("LC_ALL", locales[i] + ".UTF-8");
            Restart();
            Assert.Equal(yes[i], LanguageManager.Instance.GetText("201"));
        }
        // An unknown id returns null and writes the error line to the log.
        Assert.Null(LanguageManager.Instance.GetText("999"));
        Assert.Contains("Error: Language Not Found", Debug.Lines);
    }

    [Fact]
    public void UIRootShowsFloatingTextsTheSpinnerAndTheConnectionFailedMessage()
    {
        // ShowFloatingText looks its argument up as a text id, so CloseMissionText shows the
        // confirm question.
        Play("call UIRoot ShowFloatingText CloseMissionText");
        Assert.Contains("FloatingText \"Back to the start screen?\"", Screen);
        // After three seconds the floating text is gone.
        Play("call UIRoot ShowFloatingText Hello", "wait 3");
        Assert.DoesNotContain("FloatingText", Screen);
        Play("call UIRoot ShowLoading");
        // The angle is read while the spinner is showing and must already differ from zero.
        float angle = Get<RectTransform>("LoadingTrans").localEulerAngles.z;
        Assert.Contains("LoadingTrans", Screen);
        Play("call UIRoot CloseLoading");
        Assert.Null(GameObject.Find("LoadingGo"));
        Assert.NotEqual(0, angle);
        // ShowConnectionFailed removes the spinner and opens the confirm box with only an OK
        // button.
        Play("call UIRoot ShowLoading", "call UIRoot ShowConnectionFailed");
        Assert.Null(GameObject.Find("LoadingGo"));
        Assert.Contains("CWTitleText \"Connection Failed\"", Screen);
        Assert.Contains("CWOkText \"OK\"", Screen);
        Assert.DoesNotContain("CWYesText", Screen);
        Play("call UIRoot Btn_CWCancel", "wait 1");
        Assert.Null(GameObject.Find("CWGo"));
    }

    /// <summary>
    /// Adds one to the shared array slot on each step and never ends, so the count shows how many
    /// frames it ran.
    /// </summary>
    IEnumerator Count(int[] counter)
    {
        while (true)
        {
            counter[0]++;
            yield return null;
        }
    }

    [Fact]
    public void NamedCoroutinesReplaceOneAnotherAndStopByName()
    {
        int[] first = { 0 }, second = { 0 };
        CoroutineManager.Instance.AddCoroutine("count", Count(first));
        CoroutineManager.Instance.AddCoroutine("count", Count(second));
        Play("wait 0.5");
        // The first coroutine ran its first step when it was added, then stopped when the second
        // one took the same name.
        Assert.Equal(1, first[0]);
        // The range allows for frame rate while still showing that the second coroutine kept
        // running.
        Assert.InRange(second[0], 5, 12);
        CoroutineManager.Instance.RemoveCoroutine("count");
        int stopped = second[0];
        bool done = false;
        // The assertions bound this delay between 0.1 s and 0.6 s of waiting; the stopped counter
        // must not move in that time.
        CoroutineManager.Instance.DelayAction(3, () => done = true);
        Play("wait 0.1");
        Assert.False(done);
        Play("wait 0.5");
        Assert.Equal(stopped, second[0]);
        Assert.True(done);
    }

    [Fact]
    public void MissionItemShowsItsLockFromPlayerPrefsAndButtonsPlayTheirSound()
    {
        MissionItem item = Build<MissionItem>("MissionItem", Get<Window_Start>("Window_Start").transform);
        item.Init(new MissionInfo(MissionName.Mission3, Get<Window_Start>("Window_Start").m_MissionSprites[2]));
        // A mission not yet unlocked in PlayerPrefs shows its lock overlay, and its image takes no
        // clicks.
        Assert.True(item.m_LockedGo.activeSelf);
        Assert.False(item.m_MissionImage.raycastTarget);
        Assert.Contains("Text \"Mission3\"", Screen);
        // After unlocking, Refresh must read PlayerPrefs again and hide the lock.
        Play("call Window_Start Btn_UnLockMission", "call MissionItem Refresh");
        Assert.False(item.m_LockedGo.activeSelf);
        Play("call MissionItem Btn_ItemClick");
        Assert.NotNull(GameObject.Find("Mission3"));

        Build<UIPlaySound>("Sounding", UIRoot.Instance.transform).gameObject.AddComponent<Image>();
        var effects = SoundManager.Instance.m_ASEffect.oneShots;
        effects.Clear();
        Play("click Sounding");
        // A click on a UIPlaySound object plays the first clip once on the effect source.
        Assert.Equal(new[] { SoundManager.Instance.m_ACs[0] }, effects);
        // With sound turned off, the click adds no new one-shot.
        AppConst.IsOpenSound = false;
        Play("click Sounding");
        Assert.Single(effects);
    }
}
