/*
 * Drives the first room through text commands and checks the outcome in the Screen dump, in
 * GameObject.Find results and in fields of the singleton managers. Each test either starts from
 * the start window or calls StartMission(1). It then sends commands through Play and asserts on
 * what changed. GameObject.Find only returns active objects, so a Null assert means a window was
 * closed, destroyed or deactivated. Waits are in game seconds and let fades, delayed effects and
 * timers finish before the next check.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionOneTests : GameTest
{
    /// <summary>
    /// Reads the ad manager's private m_NormalTimer by reflection. The unboxing cast needs the
    /// field to hold an int, and if the field is renamed GetField returns null and the getter
    /// throws.
    /// </summary>
    int AdTimer { get { return (int)typeof(AdManager).GetField("m_NormalTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AdManager.Instance); } }

    [Fact]
    public void MissionStartsWithTheBagTheTypedTalkAndTheButtons()
    {
        // Right after the mission starts, level 1 and the first speaker are shown, but the full
        // first line of talk is not on screen yet.
        Play("call Window_Start Btn_MissionClick");
        Assert.Contains("LvText \"Lv.1\"", Screen);
        Assert.Contains("Name0 \"Me\"", Screen);
        Assert.DoesNotContain("The door is locked.", Screen);
        // The first click completes the current line instead of moving on; only the second click
        // brings the next speaker.
        Play("call Window_Chat Btn_ContentClick");
        Assert.Contains("ContentText \"Where am I? The door is locked.\"", Screen);
        Play("call Window_Chat Btn_ContentClick");
        Assert.Contains("Name0 \"Voice\"", Screen);
        // Two more clicks end the talk, which removes the chat window and shows the mission's help
        // count and home button.
        Play("call Window_Chat Btn_ContentClick", "call Window_Chat Btn_ContentClick");
        Assert.Null(GameObject.Find("Window_Chat"));
        Assert.Contains("HelpCountText \"0\"", Screen);
        Assert.Contains("HomeBtnImage", Screen);
        // The ad timer advances in game seconds while a mission is open, so two seconds of waiting
        // must add exactly 2.
        int timer = AdTimer;
        Play("wait 2");
        Assert.Equal(timer + 2, AdTimer);
    }

    [Fact]
    public void BagPicksUpSelectsUnselectsUsesAndDeletes()
    {
        StartMission(1);
        Play("click Brush");
        Assert.Contains("FloatingImage [Brush]", Screen);
        Assert.Contains("Icon [Brush]", Screen);
        // Host.Execute returns the command's reply instead of failing; the brush left the room
        // when it was picked up, so a second click finds nothing.
        Assert.Equal("nothing to click there", Host.Execute("click Brush"));
        // Slots fill in pickup order, so the brush is in slot 1 and the knife, picked up second,
        // is in slot 2.
        Play("wait 1", "click KnifeImage", "call BagItem#2 Btn_ItemClick");
        Assert.True(MissionManager.Instance.m_MissionNow.m_Bag.IsSelect("Knife"));
        Assert.Contains("Bg [ItemSelected]", Screen);
        // Clicking the selected slot again clears the selection instead of keeping it.
        Play("call BagItem#2 Btn_ItemClick");
        Assert.Null(MissionManager.Instance.m_MissionNow.m_Bag.m_SelectedItem);
        // With the default brush size, one drag on the wall is enough to use the brush up. The
        // used item leaves the bag and the knife stays.
        Play("call BagItem#1 Btn_ItemClick", "drag Wall 40 0");
        Assert.DoesNotContain("Icon [Brush]", Screen);
        Assert.Contains("Icon [Knife]", Screen);
        Play("call Pop1_Line Open", "call BagItem#1 Btn_ItemClick", "call Pop1_Line Btn_CutLine");
        Assert.DoesNotContain("Icon [Knife]", Screen);

        MissionBase mission = MissionManager.Instance.m_MissionNow;
        // Builds a split item by hand: the split info maps Box to Lid with its own small and big
        // sprites.
        mission.m_SplitInfos = new[] { new CSInfo { m_OldName = "Box", m_NewName = "Lid", m_NewItemType = ItemType.Normal, m_Sprite = new Sprite { name = "Lid" }, m_BigSprite = new Sprite { name = "LidBig" } } };
        GetItem box = Build<GetItem>("Box", mission.transform);
        // The Image gives the built object a UI graphic for the click to land on.
        box.gameObject.AddComponent<Image>();
        box.m_Mission = mission;
        box.m_ItemInfo = new ItemInfo("Box", new Sprite { name = "Box" }, ItemType.Split, new Sprite { name = "BoxBig" });
        // The bag is empty again at this point, so the picked-up box takes slot 1 and selecting it
        // shows its big sprite.
        Play("click Box", "call BagItem#1 Btn_ItemClick");
        Assert.Contains("BigIcon [BoxBig]", Screen);
        // Clicking the big icon of a Split item replaces Box with Lid in both the slot and the big
        // view.
        Play("call Window_Bag Btn_BigIconClick");
        Assert.Contains("BigIcon [LidBig]", Screen);
        Assert.Contains("Icon [Lid]", Screen);
        Assert.DoesNotContain("Icon [Box]", Screen);
    }

    [Fact]
    public void WallIsWipedOnlyWithTheBrushAndOnlyWhenAlmostAllIsGone()
    {
        StartMission(1);
        // The brush is picked up but not selected, so this drag must leave the wall's centre pixel
        // opaque.
        Play("click Brush", "drag Wall 40 0");
        var wall = Get<UIWallEarser>("Wall");
        Assert.True(wall.m_nowTex.GetPixel(16, 16).a > 0);
        // Start runs again after the scale change; the following asserts depend on the smaller
        // 30-unit brush.
        wall.m_BrushScale = 30;
        wall.Start();
        Play("call BagItem#1 Btn_ItemClick", "drag Wall 0 0");
        // A small brush at the centre clears pixel (16,16) but not the corner (0,0), and the wall
        // is not finished yet, so the brush stays in the bag.
        Assert.Equal(0, wall.m_nowTex.GetPixel(16, 16).a);
        Assert.True(wall.m_nowTex.GetPixel(0, 0).a > 0);
        Assert.Contains("Icon [Brush]", Screen);
        // A second drag toward the corner clears enough of the wall to finish it, and the brush is
        // used up.
        Play("drag Wall -160 -160");
        Assert.DoesNotContain("Icon [Brush]", Screen);
    }

    [Fact]
    public void PanelsOpenThroughTheDarkMaskAndPopsCloseInOrder()
    {
        StartMission(1);
        Play("call Pop1_Box Open", "call Pop1_Box Btn_OpenPasswords");
        Assert.NotNull(GameObject.Find("Pop1_Box/Password"));
        Assert.NotNull(GameObject.Find("OtherCloseGo"));
        // Btn_OtherClose closes only the innermost pop, the password view, and leaves the box pop
        // open.
        Play("call UIRoot Btn_OtherClose");
        Assert.Null(GameObject.Find("Pop1_Box/Password"));
        Assert.NotNull(GameObject.Find("Pop1_Box"));
        Play("call Pop1_Line Open");
        // Opening a panel closes every open pop and their close backdrop, and it gives the panel
        // its own close target.
        Host.Execute("call Panel1_Railing Open");
        Assert.Null(GameObject.Find("Pop1_Box"));
        Assert.Null(GameObject.Find("Pop1_Line"));
        Assert.Null(GameObject.Find("OtherCloseGo"));
        Assert.NotNull(GameObject.Find("Panel1_Railing"));
        Assert.NotNull(GameObject.Find("PanelCloseGo"));
        Assert.False(Get<Image>("DarkMaskImage").raycastTarget);
        Play("call UIRoot Btn_PanelClose");
        Assert.Null(GameObject.Find("Panel1_Railing"));
        Assert.Null(GameObject.Find("PanelCloseGo"));
    }

    [Fact]
    public void HintsSpendOneTipEachRememberedPerMissionAndOpenTheStoreWhenNoneLeft()
    {
        StartMission(1);
        // With no tips left, opening a tip sends the player to the store and hides the tip
        // display.
        Play("call UIRoot Btn_ShowTip", "call Window_Tips Btn_OpenTip 0");
        Assert.NotNull(GameObject.Find("Window_Store"));
        Assert.Null(GameObject.Find("ShowTip"));
        Play("call Window_Store Btn_CloseWindow");
        // A successful purchase raises the tip count to 7.
        PaySucceeds("2");
        Assert.Contains("TipCountText \"7\"", Screen);
        // Opening an unseen tip spends one. The help counter on the root shows the same number as
        // the tip window.
        Play("call Window_Tips Btn_OpenTip 1");
        Assert.Contains("TipPicImage [Tip2_BoxCode3172]", Screen);
        Assert.Contains("TipCountText \"6\"", Screen);
        Assert.Contains("HelpCountText \"6\"", Screen);
        Play("call Window_Tips Btn_NextPre -1");
        Assert.Contains("TipPicImage [Tip1_BrushWipesTheWall]", Screen);
        // At the first tip the previous-arrow image is disabled.
        Assert.False(Get<Image>("PreImage").enabled);
        Play("call Window_Tips Btn_NextPre 1");
        // Two tips have been spent since the purchase: 7 becomes 5.
        Assert.Contains("TipCountText \"5\"", Screen);
        // Seen tips are stored in PlayerPrefs under keys that include the mission number, so
        // mission 2 has nothing recorded.
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1TipIndex1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Mission2TipIndex1"));
        Play("call Window_Tips Btn_CloseWindow", "wait 1");
        Assert.Null(GameObject.Find("Window_Tips"));
        // Reopening a tip already seen in this mission costs nothing, so the count stays at 5.
        Play("call UIRoot Btn_ShowTip", "call Window_Tips Btn_OpenTip 1");
        Assert.Contains("TipCountText \"5\"", Screen);
    }

    [Fact]
    public void HomeAsksAndYesGoesBackToTheStartScreenWithTheBagUnselected()
    {
        StartMission(1);
        Play("click Brush", "call BagItem#1 Btn_ItemClick", "call UIRoot Btn_ShowCloseConfirm");
        Assert.Contains("CWContent \"Back to the start screen?\"", Screen);
        Assert.Contains("CWYesText \"Yes\"", Screen);
        // The one-second wait lets the confirm box close; cancelling leaves the mission in place.
        Play("call UIRoot Btn_CWCancel", "wait 1");
        Assert.Null(GameObject.Find("CWGo"));
        Assert.NotNull(GameObject.Find("Mission1"));
        // Yes tears down the mission and the bag, shows the start screen's first mission index and
        // switches the music to the third clip of the sound manager.
        Play("call UIRoot Btn_ShowCloseConfirm", "call UIRoot Btn_CWYes", "wait 1");
        Assert.Null(GameObject.Find("Mission1"));
        Assert.Null(GameObject.Find("Window_Bag"));
        Assert.Contains("MissionIndex \"Ⅰ\"", Screen);
        Assert.DoesNotContain("HomeBtnImage", Screen);
        Assert.Same(SoundManager.Instance.m_ACs[2], SoundManager.Instance.m_ASBGM.clip);
        int timer = AdTimer;
        Play("wait 2");
        // Away from a mission the ad timer must not move.
        Assert.Equal(timer, AdTimer);

        // Leaves and re-enters the mission partway through the talk, so the talk on the final
        // entry must start again from its first speaker.
        Play("call Window_Start Btn_MissionClick", "call Window_Chat Btn_ContentClick", "call Window_Chat Btn_ContentClick", "call Window_Chat Btn_ContentClick",
            "call UIRoot Btn_ShowCloseConfirm", "call UIRoot Btn_CWYes", "wait 1", "call Window_Start Btn_MissionClick");
        Assert.Contains("Name0 \"Me\"", Screen);
        SkipTalk();
        // Without the knife selected, cutting leaves the line image on screen.
        Play("call Pop1_Line Open", "call Pop1_Line Btn_CutLine", "wait 2");
        Assert.Contains("LineOpenImage", Screen);
        Play("call UIRoot Btn_OtherClose", "click KnifeImage", "call Pop1_Line Open", "call BagItem#1 Btn_ItemClick", "call Pop1_Line Btn_CutLine", "wait 4");
        Assert.DoesNotContain("LineOpenImage", Screen);
        // The repeated leaving and re-entering must not log any exception.
        Assert.DoesNotContain(Debug.Lines, line => line.StartsWith("Exception"));
    }

    [Fact]
    public void PressOnNoUIShowsTheClickEffectThereAndOnUINot()
    {
        StartMission(1);
        RectTransform effect = Get<Image>("ClickEffectImage").rectTransform;
        // A press on empty space moves the click effect to the press position.
        Play("press 300 -600");
        Assert.Equal(new Vector2(300, -600), effect.anchoredPosition);
        // This press lands on UI: the knife icon appearing in the bag shows the press reached the
        // knife, and the effect stays where it was.
        Play("press -250 -400");
        Assert.Equal(new Vector2(300, -600), effect.anchoredPosition);
        Assert.Contains("Icon [Knife]", Screen);
    }

    [Fact]
    public void MissionOnePlaysToItsDoorAndStartsMissionTwo()
    {
        StartMission(1);
        Play("click Brush", "click KnifeImage", "call BagItem#1 Btn_ItemClick", "drag Wall 40 0",
            "call Pop1_Box Open", "call Pop1_Box Btn_OpenPasswords");
        // Each entry clicks the wheel with that index once, so the number of repeats per index
        // sets that wheel's value.
        foreach (int wheel in new[] { 0, 0, 0, 1, 2, 2, 2, 2, 2, 2, 2, 3, 3 })
            Play("call Pop1_Box Btn_PasswordItemClick " + wheel);
        Play("wait 1", "call Pop1_Box Btn_GetWhistle", "call UIRoot Btn_OtherClose",
            "call Pop1_Line Open", "call BagItem#1 Btn_ItemClick", "call Pop1_Line Btn_CutLine", "wait 2",
            "click Skeleton", "call UIRoot Btn_OtherClose", "call Panel1_Railing Open",
            "call BagItem#1 Btn_ItemClick", "call Panel1_Railing Btn_Whist", "wait 3",
            "call BagItem#1 Btn_ItemClick", "call Panel1_Railing Btn_Whist", "wait 2",
            "call Panel1_Railing Btn_GetKey", "call BagItem#1 Btn_ItemClick", "call Panel1_Railing Btn_OpenDoor", "wait 1");
        // The first door click only opens the door; the mission is still there until a second
        // click goes through it.
        Assert.NotNull(GameObject.Find("Mission1"));
        Play("call Panel1_Railing Btn_OpenDoor");
        Assert.NotNull(GameObject.Find("Mission2"));
        Assert.Null(GameObject.Find("Mission1"));
        // Reaching the door saves mission 2 as unlocked in PlayerPrefs.
        Assert.Equal(1, PlayerPrefs.GetInt("Mission2"));
        Assert.Contains("LvText \"Lv.2\"", Screen);
    }
}
