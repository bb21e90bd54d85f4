/*
 * Plays each room from its start to its exit with command scripts; a second test per room feeds
 * wrong inputs and checks that the room refuses them or starts over. Helpers hold the opening
 * steps shared by both tests, so both reach the same state. BagItem#n addresses a slot by
 * position, and the tests show later items moving up when one is used. Each slot reference
 * therefore depends on everything picked up and used before it. Select, Repeat and SkipTalk
 * shorten the scripts.
 */
using UnityEngine;
using Xunit;

/// <summary>Each room played from the start screen to its exit, and the rules it rests on.</summary>
public class RoomTests : GameTest
{
    void GetMissionTwoDishes()
    {
        Play("call Panel2_Box1 Open", "call Panel2_Box1 Btn_GetSausage", "call Panel2_Box1 Btn_GetWine", "call UIRoot Btn_PanelClose",
            "call Pop2_Coffee Open", "call Pop2_Coffee Btn_GetCoffee", "call UIRoot Btn_OtherClose",
            "call Panel2_Table2 Open", "call Panel2_Table2 Btn_GetCrow", "call Panel2_Table2 Btn_GetPaper", "call UIRoot Btn_PanelClose",
            "call Panel2_Box2 Open", "call BagItem#4 Btn_ItemClick", "call Panel2_Box2 Btn_GetTomato", "wait 2",
            "call Panel2_Box2 Btn_GetTomato", "call UIRoot Btn_PanelClose",
            "call Panel2_Table Open", "call Panel2_Table Btn_OpenWindow", "wait 1", "call Panel2_Table Btn_GetHandTip");
    }

    [Fact]
    public void MissionTwoPlaysToItsDoor()
    {
        StartMission(2);
        GetMissionTwoDishes();
        // With six items the bag list is scrolled, here to y 220.
        Assert.Equal(220, Get<RectTransform>("Items").anchoredPosition.y);
        Assert.Contains("WindowImages0 [WindowL3]", Screen);
        Play("call BagItem#4 Btn_ItemClick");
        Assert.Contains("BigIcon [PaperBig]", Screen);
        Play("call BagItem#4 Btn_ItemClick");
        Assert.DoesNotContain("BigIcon", Screen);
        // Slot 1 is clicked three times because each placed dish leaves the bag and the next item
        // moves up into slot 1.
        Play("call BagItem#1 Btn_ItemClick", "call Panel2_Table Btn_DishClick 0", "call BagItem#1 Btn_ItemClick", "call Panel2_Table Btn_DishClick 1",
            "call BagItem#1 Btn_ItemClick", "call Panel2_Table Btn_DishClick 2", "call BagItem#2 Btn_ItemClick", "call Panel2_Table Btn_DishClick 3",
            "wait 1", "call Panel2_Table Btn_GetHandPaint", "call UIRoot Btn_PanelClose",
            "call Pop2_Paint Open", "call BagItem#3 Btn_ItemClick", "call Pop2_Paint Btn_PaintClick", "call UIRoot Btn_OtherClose",
            "call Panel2_Table2 Open", "call Panel2_Table2 Btn_OpenTable");
        Repeat("call Pop2_TableLock Btn_ItemClick", 0, 0, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2);
        Assert.Null(GameObject.Find("Pop2_TableLock"));
        // Once the table lock is open and items have been used, the bag list is back at y 0.
        Assert.Equal(0, Get<RectTransform>("Items").anchoredPosition.y);
        // Closing the opened table returns to Panel2_Table2 beneath it, so panels close one at a
        // time.
        Play("call Panel2_Table2 Btn_OpenTable", "call Panel2_TableOpen Btn_GetKey", "call UIRoot Btn_PanelClose");
        Assert.NotNull(GameObject.Find("Panel2_Table2"));
        Play("call UIRoot Btn_PanelClose", "call Mission2 Btn_OpenDoor", "call BagItem#4 Btn_ItemClick", "call Panel2_Door Btn_OpenDoor", "wait 2");
        Assert.Null(GameObject.Find("Panel2_Door"));
        // The first door click opens the door; this second one goes through it.
        Play("call Mission2 Btn_OpenDoor");
        Assert.NotNull(GameObject.Find("Mission3"));
    }

    [Fact]
    public void MissionTwoDishesInAWrongOrderGiveNoPaintAndATakenDishReturnsToTheBag()
    {
        StartMission(2);
        GetMissionTwoDishes();
        Play("call BagItem#2 Btn_ItemClick", "call Panel2_Table Btn_DishClick 0");
        // Placing the wine on dish 0 takes it out of the bag even though it does not belong there.
        Assert.DoesNotContain("Icon [Wine]", Screen);
        // Clicking the filled dish returns the wine, and it must appear exactly once.
        Play("call Panel2_Table Btn_DishClick 0");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Screen, @"Icon \[Wine\]"));
        Play("call BagItem#1 Btn_ItemClick", "call Panel2_Table Btn_DishClick 1", "call BagItem#1 Btn_ItemClick", "call Panel2_Table Btn_DishClick 0",
            "call BagItem#1 Btn_ItemClick", "call Panel2_Table Btn_DishClick 2", "call BagItem#2 Btn_ItemClick", "call Panel2_Table Btn_DishClick 3", "wait 1");
        // The dishes are in a wrong order, so no hand painting is given and the placed sausage
        // stays on its dish.
        Assert.DoesNotContain("HandPaintImage", Screen);
        Assert.DoesNotContain("Icon [Sausage]", Screen);
    }

    [Fact]
    public void MissionTwoLeftWithSixItemsStartsAgainOnFourUnscrolledSlots()
    {
        StartMission(2);
        GetMissionTwoDishes();
        // Leaves with six items in the bag and starts the room again.
        Play("call UIRoot Btn_ShowCloseConfirm", "call UIRoot Btn_CWYes", "wait 1", "call Window_Start Btn_MissionClick");
        SkipTalk();
        Play("call Panel2_Box1 Open", "call Panel2_Box1 Btn_GetSausage", "wait 1");
        Assert.Equal(0, Get<RectTransform>("Items").anchoredPosition.y);
        // After the restart the bag shows four slot backgrounds and is not scrolled, even after a
        // pickup.
        Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(Screen, @"Bg \[ItemBg\]").Count);
    }

    void DialMissionThreePhone(params int[] degrees)
    {
        // Each value becomes the first number of a drag command on the dial.
        foreach (int d in degrees) Play("drag Dial " + d + " 0");
    }

    [Fact]
    public void MissionThreePlaysToItsDoor()
    {
        StartMission(3);
        Play("call Pop3_Phone Open");
        DialMissionThreePhone(96, 32, 128, 32);
        Play("wait 1", "click BoxPaper", "call Panel3_Hammock2 Open", "call Panel3_Hammock2 Btn_HidePillow", "call Panel3_Hammock2 Btn_GetStick",
            "call UIRoot Btn_PanelClose", "call BagItem#2 Btn_ItemClick", "call PopBag3_StickLight Btn_StickCombi", "call PopBag3_StickLight Btn_StickCombi",
            "call BagItem#1 Btn_ItemClick", "call PopBag3_StickLight Btn_StickCombi", "call PopBag3_StickLight Btn_StickCombi", "wait 1");
        // Both combine clicks for each item finish the stick and light combination: the pop closes
        // and the stick leaves the bag.
        Assert.Null(GameObject.Find("PopBag3_StickLight"));
        Assert.DoesNotContain("Icon [Stick]", Screen);
        Play("call Pop3_RoundTable Open", "call BagItem#2 Btn_ItemClick", "call Pop3_RoundTable Btn_SetLight", "wait 1");
        Assert.Contains("LightImage [Light]", Screen);
        Play("call UIRoot Btn_OtherClose", "call Pop3_Book Open", "call Pop3_Book Btn_PageClick", "wait 1");
        Assert.Contains("PageImages1 [Page2]", Screen);
        Play("call UIRoot Btn_OtherClose", "call Mission3 Btn_BasketClick");
        // The basket is turned right after the click and is back at 0 degrees, within three
        // decimal places, after three seconds.
        Assert.NotEqual(0, Get<RectTransform>("BasketTrans").localEulerAngles.z);
        Play("wait 3");
        Assert.Equal(0, Get<RectTransform>("BasketTrans").localEulerAngles.z, 3);
        Play("call Panel3_Door Open");
        Repeat("call Panel3_Door Btn_ChainClick", 0, 1, 0, 0, 1);
        Play("wait 1");
        Assert.Contains("DoorOpenImage", Screen);
        Play("call Panel3_Door Btn_DoorClick");
        Assert.NotNull(GameObject.Find("Mission4"));
    }

    [Fact]
    public void MissionThreeWrongDialFlashesRefusingDragsAndResetsAndAWrongFifthChainStartsOver()
    {
        StartMission(3);
        Play("call Pop3_Phone Open");
        DialMissionThreePhone(32, 32, 32, 32);
        // After four wrong turns the fourth display shows 1. While the wrong code shows, the dial
        // refuses drags.
        Assert.Contains("Texts3 \"1\"", Screen);
        Assert.Equal("nothing to drag there", Host.Execute("drag Dial 32 0"));
        Play("wait 1");
        // A second later the displays are cleared and the phone stays open for another try.
        Assert.DoesNotContain("Texts0 \"1\"", Screen);
        Assert.NotNull(GameObject.Find("Pop3_Phone"));
        // The right code closes the phone at once, with no wait.
        DialMissionThreePhone(96, 32, 128, 32);
        Assert.Null(GameObject.Find("Pop3_Phone"));
        Play("call UIRoot Btn_OtherClose", "call Panel3_Door Open", "call Panel3_Door Btn_ChainClick 1");
        // A chain click shows the gear frame Gear3, which is still showing a second later, and the
        // chain image takes the 68 by 409 size.
        Assert.Contains("GearAnims1 [Gear3]", Screen);
        Play("wait 1");
        Assert.Contains("GearAnims1 [Gear3]", Screen);
        Assert.Equal(new Vector2(68, 409), Get<RectTransform>("ChainImages1").sizeDelta);
        // With the earlier click, the clicks so far are 1, 0, 0, 1, 0, not the room's 0, 1, 0, 0,
        // 1. The door stays shut and the next five clicks start a new try.
        Repeat("call Panel3_Door Btn_ChainClick", 0, 0, 1, 0);
        Play("wait 1");
        Assert.DoesNotContain("DoorOpenImage", Screen);
        Repeat("call Panel3_Door Btn_ChainClick", 0, 1, 0, 0, 1);
        Assert.Contains("DoorOpenImage", Screen);
    }

    void OpenMissionFourLocksAndGetTheParts()
    {
        Play("call Panel4_GunBox Open", "call Pop4_GunBoxLock Open");
        // Clicks per wheel: seven on 0, two on 1, nine on 2 and one on 3. The lock opens on the
        // last click.
        Repeat("call Pop4_GunBoxLock Btn_ItemClick", 0, 0, 0, 0, 0, 0, 0, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3);
        Assert.Null(GameObject.Find("Pop4_GunBoxLock"));
        Play("call Panel4_GunBox Btn_GetGun", "call UIRoot Btn_PanelClose", "call Panel4_Paint Open", "call Pop4_PaintLock Open");
        Repeat("call Pop4_PaintLock Btn_ItemClick", 0, 0, 0, 0, 0, 0, 2, 2, 2, 2);
        Play("call Panel4_Paint Btn_GetBullet", "call UIRoot Btn_PanelClose", "call Pop4_Guitar Open", "call Pop4_GuitarString Open");
    }

    [Fact]
    public void MissionFourPlaysToItsDoorCombiningGunBulletAndCotton()
    {
        StartMission(4);
        OpenMissionFourLocksAndGetTheParts();
        // The strings are plucked by index. The pop closes after a wait once the full tune is
        // played.
        Repeat("call Pop4_GuitarString Btn_PlayGuitar", 5, 3, 4, 0);
        Play("wait 1", "call Pop4_Guitar Btn_GetCotton", "call UIRoot Btn_OtherClose", "call BagItem#1 Btn_ItemClick");
        Assert.Contains("BigIcon [GunBig]", Screen);
        // Combining the selected gun with the bullet in slot 2 gives GunBullet. The cotton then
        // moves up into slot 2, so the next combine uses the same slot.
        Play("call BagItem#2 Btn_ItemClick", "call Window_Bag Btn_BigIconClick");
        Assert.Contains("BigIcon [GunBulletBig]", Screen);
        Play("call BagItem#2 Btn_ItemClick", "call Window_Bag Btn_BigIconClick");
        Assert.Contains("BigIcon [GunCottonBulletBig]", Screen);
        Assert.True(MissionManager.Instance.m_MissionNow.m_Bag.IsSelect("GunCottonBullet"));
        Play("call Panel4_Door Open", "call Panel4_Door Btn_LockClick");
        // The lock opens on the fourth click; the door image then shows.
        Play("call Panel4_Door Btn_LockClick", "call Panel4_Door Btn_LockClick", "call Panel4_Door Btn_LockClick");
        Assert.Contains("DoorOpenImage", Screen);
        Play("call Mission4 Btn_RotateClick 1");
        Assert.NotEqual(0, Get<RectTransform>("RotateTrans1").localEulerAngles.z);
        Play("call Panel4_Door Btn_OpenDoor");
        Assert.NotNull(GameObject.Find("Mission5"));
    }

    [Fact]
    public void MissionFourWrongStringsStartOverAndPartsTheInfosDoNotHoldStayApart()
    {
        StartMission(4);
        OpenMissionFourLocksAndGetTheParts();
        // String 1 after 5, 3, 4 is wrong and starts the tune over. The next 5, 3, 4 count as a
        // new try, so the pop stays open until the final 0.
        Repeat("call Pop4_GuitarString Btn_PlayGuitar", 5, 3, 4, 1, 5, 3, 4);
        Assert.NotNull(GameObject.Find("Pop4_GuitarString"));
        Play("call Pop4_GuitarString Btn_PlayGuitar 0", "wait 1", "call Pop4_Guitar Btn_GetCotton", "call UIRoot Btn_OtherClose",
            "call BagItem#1 Btn_ItemClick", "call BagItem#3 Btn_ItemClick", "call Window_Bag Btn_BigIconClick");
        Assert.Contains("Icon [Gun]", Screen);
        Assert.Contains("Icon [Cotton]", Screen);
        Assert.Contains("BigIcon [GunBig]", Screen);
    }

    void FireMissionFiveGuns(params int[] guns)
    {
        foreach (int gun in guns)
            Play("call Pop5_Artillery Open " + gun, "call Pop5_Artillery Btn_FireClick", "wait 1", "call UIRoot Btn_PanelClose");
    }

    [Fact]
    public void MissionFivePlaysToItsDoor()
    {
        StartMission(5);
        Play("call Panel5_Window Open", "call Panel5_Window Btn_GetNeedle", "call UIRoot Btn_PanelClose",
            "call Pop5_CupBoardLock Open", "call Pop5_CupBoardLock Btn_CoverClick", "call BagItem#1 Btn_ItemClick");
        // This code opens the lock only after the cover is clicked and the needle selected, and
        // the needle is used up.
        Repeat("call Pop5_CupBoardLock Btn_ItemClick", 0, 0, 0, 1, 2, 3, 3);
        Assert.DoesNotContain("Icon [Needle]", Screen);
        Assert.Null(GameObject.Find("Pop5_CupBoardLock"));
        Play("wait 1");
        Assert.Contains("CupBoardOpen", Screen);
        Play("click Gun", "call Panel5_Window Open", "call BagItem#1 Btn_ItemClick", "call Panel5_Window Btn_CaskClick",
            "call Panel5_Window Btn_RopeClick", "wait 2", "call Panel5_Window Btn_GetCompass", "call Panel5_Window Btn_GetTelescope",
            "call UIRoot Btn_PanelClose", "call BagItem#1 Btn_ItemClick");
        Assert.Contains("Pointer [CompassPointer]", Screen);
        Play("call BagItem#1 Btn_ItemClick", "call Panel5_LeftRight Open", "call BagItem#2 Btn_ItemClick", "call Panel5_LeftRight Btn_Click");
        Assert.Contains("Ships [ShipsRight]", Screen);
        Play("call UIRoot Btn_PanelClose", "call UIRoot Btn_PanelClose", "call Mission5 Btn_GetFire", "call BagItem#3 Btn_ItemClick");
        FireMissionFiveGuns(2, 3, 2, 1, 4);
        Assert.Null(GameObject.Find("Pop5_Artillery"));
        Assert.Contains("ArtilleryFire3 [Blaze]", Screen);
        Assert.Contains("DoorOpenImage", Screen);
        Play("call Mission5 Btn_OpenDoor");
        Assert.NotNull(GameObject.Find("Mission6"));
    }

    [Fact]
    public void MissionFiveLockNeedsTheNeedleAndAWrongShotStartsOver()
    {
        StartMission(5);
        Play("call Pop5_CupBoardLock Open");
        Repeat("call Pop5_CupBoardLock Btn_ItemClick", 0, 0, 0, 1, 2, 3, 3);
        // Without the needle, the same clicks leave the lock closed.
        Assert.NotNull(GameObject.Find("Pop5_CupBoardLock"));
        Play("call UIRoot Btn_OtherClose", "call Mission5 Btn_GetFire", "call BagItem#1 Btn_ItemClick");
        // The 1 at the third shot breaks the room's order 2, 3, 2, 1, 4 and starts over. The
        // remaining 2, 3, 2, 1 form a new try, so one shot of gun 4 opens the door.
        FireMissionFiveGuns(2, 3, 1, 2, 3, 2, 1);
        Assert.DoesNotContain("DoorOpenImage", Screen);
        FireMissionFiveGuns(4);
        Assert.Contains("DoorOpenImage", Screen);
    }

    void TurnMissionSixRudders()
    {
        // Each entry turns the rudder with that index once.
        Repeat("call Panel6_Door Btn_RudderClick", 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
    }

    void TurnMissionSixWheels()
    {
        // Each entry turns the password wheel with that index once.
        Repeat("call Panel6_Door Btn_PasswordClick", 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 3);
    }

    [Fact]
    public void MissionSixPlaysToItsDoor()
    {
        StartMission(6);
        Play("call Panel6_Table Open", "call Panel6_Table Btn_GetGlasses", "call Panel6_Table Btn_GetCandle", "call UIRoot Btn_PanelClose",
            "call BagItem#2 Btn_ItemClick", "call Mission6 Btn_FireCandle", "call Mission6 Btn_OpenPaint", "call Mission6 Btn_OpenPaint",
            "call BagItem#1 Btn_ItemClick", "call Panel6_Paint Btn_WetPaper", "wait 1", "call Panel6_Paint Btn_BreakPaint", "call Panel6_Paint Btn_GetKey",
            "call UIRoot Btn_PanelClose", "call Panel6_Treasure2 Open", "call BagItem#1 Btn_ItemClick", "call Panel6_Treasure2 Btn_OpenTreasure", "wait 1",
            "call Panel6_Treasure2 Btn_GetMagnifier", "call BagItem#1 Btn_ItemClick", "call Panel6_Treasure2 Btn_OpenTip");
        Assert.Contains("BigPicTrans [BoxTipBig]", Screen);
        Play("call UIRoot Btn_OtherClose", "call UIRoot Btn_PanelClose", "call Panel6_Table Open", "call BagItem#1 Btn_ItemClick",
            "call Panel6_Table Btn_SetMagnifier", "call Panel6_Table Btn_SetMagnifier");
        Assert.Contains("BigPicTrans [TreasureMapBig]", Screen);
        Play("call UIRoot Btn_OtherClose", "call Panel6_Table Btn_GetMagnifier", "call UIRoot Btn_PanelClose",
            "call Panel6_Treasure Open", "call Panel6_Treasure Btn_OpenTreasure", "call Panel6_Treasure Btn_GetCoin", "call UIRoot Btn_PanelClose");
        // The trailing newline makes the check match the whole object name and not a longer name
        // that starts with it.
        Assert.DoesNotContain("TreasureCloseImage\n", Screen);
        Assert.Contains("TreasureOpenImage\n", Screen);
        Play("call Panel6_Window Open", "call Panel6_Window Btn_OpenWindow", "call UIRoot Btn_PanelClose",
            "call Panel6_Skeleton Open", "call BagItem#2 Btn_ItemClick", "call Panel6_Skeleton Btn_SetCoin", "wait 1");
        Assert.Contains("CoinLightImage", Screen);
        Play("call UIRoot Btn_PanelClose", "call Mission6 Btn_DoorClick");
        TurnMissionSixWheels();
        TurnMissionSixRudders();
        Assert.Null(GameObject.Find("Panel6_Door"));
        Play("call Mission6 Btn_DoorClick");
        Assert.NotNull(GameObject.Find("Mission7"));
    }

    [Fact]
    public void MissionSixDoorOpensOnlyWithBothPartsAndTheMagnifierStaysInItsBounds()
    {
        StartMission(6);
        Play("call Mission6 Btn_DoorClick");
        TurnMissionSixRudders();
        // The rudders alone do not open the door, and a second door click does not open it either.
        Assert.NotNull(GameObject.Find("Panel6_Door"));
        Play("call Mission6 Btn_DoorClick");
        Assert.NotNull(GameObject.Find("Panel6_Door"));
        TurnMissionSixWheels();
        Assert.Null(GameObject.Find("Panel6_Door"));
        // The big picture moves twice as far the opposite way: magnifier (30, -20) gives (-60,
        // 40).
        Play("call Pop6_BoxTip Open", "drag Pop6_BoxTip/Magnifier 30 -20");
        Assert.Equal(new Vector2(30, -20), Get<RectTransform>("Pop6_BoxTip/Magnifier").anchoredPosition);
        Assert.Equal(new Vector2(-60, 40), Get<RectTransform>("Pop6_BoxTip/Magnifier/BigPicTrans").anchoredPosition);
        // The magnifier is held at (50, -50), and the picture at -2 times that, (-100, 100).
        Play("drag Pop6_BoxTip/Magnifier 200 -200");
        Assert.Equal(new Vector2(50, -50), Get<RectTransform>("Pop6_BoxTip/Magnifier").anchoredPosition);
        Assert.Equal(new Vector2(-100, 100), Get<RectTransform>("Pop6_BoxTip/Magnifier/BigPicTrans").anchoredPosition);
    }

    void GetMissionSevenCardsAndKey()
    {
        Play("call Panel7_Bed Open", "call Panel7_Bed Btn_GetDoll", "call Panel7_Bed Btn_GetKnife", "call UIRoot Btn_PanelClose");
        Select("Doll");
        Select("Knife");
        // The head must be cut and the card taken before the hand can be cut.
        Play("call BagPop7_Doll Btn_CutHead", "wait 1.5", "call BagPop7_Doll Btn_GetCard");
        Assert.DoesNotContain("[DollHand]", Screen);
        Select("Knife");
        Play("call BagPop7_Doll Btn_CutHand", "wait 1.5");
        Assert.Contains("[DollHand]", Screen);
        Play("call BagPop7_Doll Btn_GetKey", "call UIRoot Btn_OtherClose");
        // Cutting the doll uses up both the doll and the knife.
        Assert.DoesNotContain("Icon [Doll]", Screen);
        Assert.DoesNotContain("Icon [Knife]", Screen);
    }

    void OpenMissionSevenCupboard()
    {
        Play("call Panel7_Cupboard Open");
        Select("Key");
        Play("call Panel7_Cupboard Btn_OpenCupboard");
        // Each entry is one ship index passed to Btn_ExchangeShip, in the order given.
        Repeat("call Panel7_Cupboard Btn_ExchangeShip", 0, 2, 1, 4, 2, 7, 5, 9);
        Play("call Panel7_Cupboard Btn_GetCard", "call UIRoot Btn_PanelClose");
    }

    void OpenMissionSevenTable()
    {
        Play("call Panel7_Table Open");
        Select("Key");
        Play("call Panel7_Table Btn_OpenTable", "wait 1", "call Panel7_Table Btn_GetCard", "call Panel7_Table Btn_GetCandle");
    }

    [Fact]
    public void MissionSevenPlaysToItsDoor()
    {
        StartMission(7);
        GetMissionSevenCardsAndKey();
        OpenMissionSevenCupboard();
        // The key is kept after its first lock; the second use removes it, whichever lock comes
        // first (see the next test).
        Assert.Contains("Icon [Key]", Screen);
        OpenMissionSevenTable();
        Assert.DoesNotContain("Icon [Key]", Screen);
        Play("call Pop7_Book Open", "call Pop7_Book Btn_Page 1", "wait 1");
        Assert.Contains("BookImages1 [BookPage2]", Screen);
        Assert.True(Get<UnityEngine.UI.Button>("BookButtons0").interactable);
        Play("call UIRoot Btn_OtherClose", "call Pop7_CardTable Open");
        foreach (string card in new[] { "Card1", "Card2", "Card3" })
        {
            Select(card);
            Play("call Pop7_CardTable Btn_SetCard");
        }
        // Each entry is one card position passed to Btn_ExchangeCard.
        Repeat("call Pop7_CardTable Btn_ExchangeCard", 1, 2, 2, 3, 3, 5);
        Select("Candle");
        Play("call Pop7_CardTable Btn_FireCard", "wait 1");
        Assert.Contains("FireImage [Fire]", Screen);
        // Btn_OpenLock is clicked twice before the rocker takes drags. The path right, down, left,
        // left then opens the lock.
        Play("call UIRoot Btn_OtherClose", "call UIRoot Btn_PanelClose", "call Rocker Btn_OpenLock", "call Rocker Btn_OpenLock",
            "drag Rocker 100 0", "drag Rocker 0 -100", "drag Rocker -100 0", "drag Rocker -100 0");
        Assert.Null(GameObject.Find("Pop7_DoorLock"));
        Assert.Contains("DoorOpen", Screen);
        Play("call Rocker Btn_OpenDoor");
        Assert.NotNull(GameObject.Find("Mission8"));
    }

    [Fact]
    public void MissionSevenKeyIsKeptAfterItsFirstUseAndTheRockerResetsOnAWrongPath()
    {
        StartMission(7);
        GetMissionSevenCardsAndKey();
        OpenMissionSevenTable();
        Assert.Contains("Icon [Key]", Screen);
        Play("call UIRoot Btn_PanelClose");
        OpenMissionSevenCupboard();
        Assert.DoesNotContain("Icon [Key]", Screen);
        Play("call Rocker Btn_OpenLock", "call Rocker Btn_OpenLock");
        RectTransform rocker = Get<RectTransform>("Rocker");
        Vector2 start = rocker.anchoredPosition;
        // A drag of 10 is too short to move the rocker.
        Play("drag Rocker 10 0");
        Assert.Equal(start, rocker.anchoredPosition);
        Play("drag Rocker 100 0", "drag Rocker 100 0");
        // Two drags to the right move it only one 100-unit step.
        Assert.Equal(start + new Vector2(100, 0), rocker.anchoredPosition);
        Play("drag Rocker 0 -100", "drag Rocker -100 0", "drag Rocker 0 100");
        // After down, left and up the rocker is back at its start and the lock stays shut.
        Assert.Equal(start, rocker.anchoredPosition);
        Assert.NotNull(GameObject.Find("Pop7_DoorLock"));
        Play("drag Rocker 100 0", "drag Rocker 0 -100", "drag Rocker -100 0", "drag Rocker -100 0");
        Assert.Null(GameObject.Find("Pop7_DoorLock"));
    }

    void GetAndSetMissionEightPuzzle()
    {
        Play("call Panel8_SquareTable Open", "call Pop8_DrawLock Open");
        // Each entry clicks the wheel with that index once.
        Repeat("call Pop8_DrawLock Btn_ItemClick", 0, 0, 0, 1, 2, 2, 2, 2, 2, 2, 2, 2);
        Play("wait 1", "call Panel8_SquareTable Btn_GetPuzzle", "call UIRoot Btn_PanelClose", "call Pop8_Puzzle Open");
        Select("Puzzle");
        Play("call Pop8_Puzzle Btn_SetPuzzle");
    }

    void DialMissionEightBox(params int[] degrees)
    {
        foreach (int d in degrees) Play("drag Dial " + d + " 0");
    }

    [Fact]
    public void MissionEightPlaysToItsDoor()
    {
        StartMission(8);
        GetAndSetMissionEightPuzzle();
        // Each entry turns the plate with that index once.
        Repeat("call Pop8_Puzzle Btn_RotatePlate", 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 2, 2);
        Play("call UIRoot Btn_OtherClose", "call Panel8_RoundTable Open", "call Pop8_Dial Open");
        DialMissionEightBox(64, 128, 192, 256);
        Assert.Null(GameObject.Find("Pop8_Dial"));
        Play("call Panel8_RoundTable Btn_GetBoxTip", "call UIRoot Btn_PanelClose");
        Select("Tip");
        Assert.Contains("BigIcon [BoxTipBig]", Screen);
        Play("call Window_Bag Btn_CloseBig", "call Pop8_Tips Open", "call Pop8_Tips Btn_TipClick 0");
        // Clicking a tip makes it sibling index 2, which changes its draw order among its
        // siblings.
        Assert.Equal(2, Get<RectTransform>("TipTrans0").GetSiblingIndex());
        Play("call UIRoot Btn_OtherClose", "call Pop8_BoxLock Open");
        Repeat("call Pop8_BoxLock Btn_ItemClick", 0, 0, 0, 0, 0, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3);
        Play("wait 1", "call Pop8_BoxLock Btn_GetKey", "call UIRoot Btn_OtherClose", "call Panel8_Door Open");
        Select("Key");
        // The three-second wait lets the door open; the door image no longer shows the closed
        // sprite.
        Play("call Panel8_Door Btn_OpenDoor", "wait 3");
        Assert.DoesNotContain("DoorImage [DoorClosed]", Screen);
        Play("call Panel8_Door Btn_DoorClick");
        Assert.NotNull(GameObject.Find("Mission9"));
    }

    [Fact]
    public void MissionEightWrongDialFlashesAndResetsAndPlatesLockAtZero()
    {
        StartMission(8);
        GetAndSetMissionEightPuzzle();
        Repeat("call Pop8_Puzzle Btn_RotatePlate", 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 2);
        Assert.True(Get<UnityEngine.UI.Image>("PlateImages0").raycastTarget);
        Play("call Pop8_Puzzle Btn_RotatePlate 2");
        // The last turn locks every plate: plate 0 stops taking raycasts. Plate 1 is read as 210
        // because localEulerAngles stays in 0 to 360 (360 - 150 = 210).
        Assert.False(Get<UnityEngine.UI.Image>("PlateImages0").raycastTarget);
        Assert.Equal(360 - 150, Get<RectTransform>("PlateImages1").localEulerAngles.z, 3);
        Play("call UIRoot Btn_OtherClose", "call Pop8_Dial Open");
        DialMissionEightBox(64, 64, 64, 64);
        // A wrong dial code colours the display away from white.
        Assert.NotEqual(Color.white, Get<UnityEngine.UI.Text>("Texts0").color);
        Play("wait 1");
        // A second later the text is empty and white again, ready for a new try.
        Assert.Equal(string.Empty, Get<UnityEngine.UI.Text>("Texts0").text);
        Assert.Equal(Color.white, Get<UnityEngine.UI.Text>("Texts0").color);
        DialMissionEightBox(64, 128, 192, 256);
        Assert.Null(GameObject.Find("Pop8_Dial"));
    }

    [Fact]
    public void MissionNinePlaysToItsShip()
    {
        StartMission(9);
        Play("call Panel9_Mast Open", "call Pop9_Bells Open");
        // Each entry rings the bell with that index once; the bells pop closes on the last note.
        Repeat("call Pop9_Bells Btn_BellsClick", 0, 3, 4, 2, 5, 0, 3, 1);
        Assert.Null(GameObject.Find("Pop9_Bells"));
        Play("call Pop9_BoxLock Open");
        Repeat("call Pop9_BoxLock Btn_ItemClick", 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 2, 2);
        Play("wait 1", "call Panel9_Mast Btn_GetTelescope", "call UIRoot Btn_PanelClose", "call Panel9_ShipDown Open", "call Panel9_ShipDown Btn_ShipClick");
        // Before the telescope is used, the ship click does not leave the room.
        Assert.NotNull(GameObject.Find("Mission9"));
        // The extra true argument is passed to Open as it stands. The wait of 1.5 s lets
        // Panel9_ShipUp appear.
        Play("call UIRoot Btn_PanelClose", "call Panel9_Up Open true", "wait 1.5");
        Assert.NotNull(GameObject.Find("Panel9_ShipUp"));
        Select("Telescope");
        Play("call Panel9_ShipUp Btn_WatchTown");
        Assert.Contains("Town [Town]", Screen);
        Assert.Contains("Name0 \"Me\"", Screen);
        SkipTalk();
        Play("call UIRoot Btn_PanelClose", "call UIRoot Btn_PanelClose", "wait 1.5");
        // Two panel closes and a wait leave no panel close target.
        Assert.Null(GameObject.Find("PanelCloseGo"));
        Play("call Panel9_ShipTown Open");
        // The talk about the town has been seen, so opening the town panel starts no chat.
        Assert.Null(GameObject.Find("Window_Chat"));
        Play("call UIRoot Btn_PanelClose", "call Panel9_ShipHead Open");
        // Each entry moves the gem on the sign with that index; the order matters.
        Repeat("call Panel9_ShipHead Btn_SignMove", 3, 2, 3, 1, 7, 6, 1, 4, 8, 5, 4);
        Play("wait 1", "call Panel9_ShipHead Btn_GetKnife", "call UIRoot Btn_PanelClose", "call Panel9_ArtilleryShell3 Open");
        Select("Knife");
        Play("call Panel9_ArtilleryShell3 Btn_CutRope 0");
        Select("Knife");
        Play("call Panel9_ArtilleryShell3 Btn_CutRope 1", "call UIRoot Btn_PanelClose", "call Pop9_MusicLock Open");
        // Each rope cut uses the knife, so it is selected before both cuts and is gone afterwards.
        Assert.DoesNotContain("Icon [Knife]", Screen);
        Repeat("call Pop9_MusicLock Btn_PasswordClick", 0, 0, 1, 1, 1, 2, 2, 2, 2, 3);
        Play("call Pop9_MusicLock Btn_GetTip", "call UIRoot Btn_OtherClose");
        Assert.Contains("MusicLockOpen", Screen);
        Play("call Panel9_ShipDown Open", "call Panel9_ShipDown Btn_ShipClick");
        Assert.NotNull(GameObject.Find("Mission10"));
    }

    [Fact]
    public void MissionNineWrongTuneStartsOverAndAGemMovesOnlyToANeighbour()
    {
        StartMission(9);
        Play("call Pop9_Bells Open");
        // The 2 in the eighth place breaks the tune and starts over. The next seven notes form a
        // new try, so one final 1 closes the pop.
        Repeat("call Pop9_Bells Btn_BellsClick", 0, 3, 4, 2, 5, 0, 3, 2, 0, 3, 4, 2, 5, 0, 3);
        Assert.NotNull(GameObject.Find("Pop9_Bells"));
        Play("call Pop9_Bells Btn_BellsClick 1");
        Assert.Null(GameObject.Find("Pop9_Bells"));
        Play("call Panel9_ShipHead Open");
        Vector2 gem = Get<RectTransform>("GemImages8").anchoredPosition;
        Play("call Panel9_ShipHead Btn_SignMove 8");
        // Gem 8 has no neighbouring free sign here, so it does not move, and sign 2 is greyed.
        Assert.Equal(gem, Get<RectTransform>("GemImages8").anchoredPosition);
        Assert.Equal(Color.grey, Get<UnityEngine.UI.Image>("SignImages2").color);
        Play("call Panel9_ShipHead Btn_SignMove 3", "call Panel9_ShipHead Btn_SignMove 2");
        // After gems 3 and 2 move, sign 2 turns white again.
        Assert.Equal(Color.white, Get<UnityEngine.UI.Image>("SignImages2").color);
    }

    void GetMissionTenLighter()
    {
        // The hammer breaks both the vase and the box and is gone after the second use.
        Play("click Hammer", "call Panel10_Table1 Open");
        Select("Hammer");
        Play("call Panel10_Table1 Btn_BrokenVase", "wait 1", "call Panel10_Table1 Btn_GetVase", "call UIRoot Btn_PanelClose", "call Panel10_Table2 Open");
        Select("Hammer");
        Play("call Panel10_Table2 Btn_BrokenBox", "wait 1", "call Panel10_Table2 Btn_GetLigher", "call UIRoot Btn_PanelClose");
        Assert.DoesNotContain("Icon [Hammer]", Screen);
    }

    void LightMissionTenCandles(params int[] candles)
    {
        foreach (int candle in candles)
        {
            // The lighter is selected again before each candle because a single lighting clears
            // the selection.
            Select("Lighter");
            Play("call Mission10 Btn_FireCandle " + candle);
        }
    }

    void GetMissionTenFoods()
    {
        Play("call Panel10_FirePlace Open", "call Panel10_FirePlace Btn_GetChicken", "call UIRoot Btn_PanelClose",
            "call Panel10_BarRight Open", "call Pop10_DrinkLock Open");
        Repeat("call Pop10_DrinkLock Btn_ItemClick", 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3);
        Play("call UIRoot Btn_OtherClose", "call Panel10_BarRight Btn_GetDrink", "call UIRoot Btn_PanelClose",
            "call Panel10_Biliboard Open", "call Pop10_PeanutLock Open");
        Repeat("call Pop10_PeanutLock Btn_ItemClick", 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 2, 2);
        Play("call UIRoot Btn_OtherClose", "call Panel10_Biliboard Btn_GetPeanut", "call UIRoot Btn_PanelClose", "call Panel10_Table2 Open");
    }

    [Fact]
    public void MissionTenPlaysToTheEndAndBackToTheStartScreen()
    {
        StartMission(10);
        foreach (string part in new[] { "Broken", "VaseTip", "DrinkBoxOpen", "ChickenImage", "DrinkImage", "PeanutImage", "LighterImages", "LightImages2", "FireImages2" })
            Assert.DoesNotContain(part, Screen);
        GetMissionTenLighter();
        LightMissionTenCandles(0, 1, 2, 3);
        Assert.DoesNotContain("Icon [Lighter]", Screen);
        // With all four candles lit the pointer sits near 270 degrees, within 6 on either side.
        Assert.InRange(Get<RectTransform>("PointerTrans0").localEulerAngles.z, 264, 276);
        Assert.True(Get<ParticleSystem>("FireEffect").playOnAwake);
        GetMissionTenFoods();
        // Once the foods are collected, the fire effect's material clips its x range to -150
        // through 150.
        Assert.Equal(-150, Get<Renderer>("FireEffect").sharedMaterial.GetFloat("_MinX"));
        Assert.Equal(150, Get<Renderer>("FireEffect").sharedMaterial.GetFloat("_MaxX"));
        foreach (string food in new[] { "Peanut", "Drink", "Chicken" })
        {
            Select(food);
            // Each food is placed on the dish separately; the fourth click on the dish then takes
            // the finished dish.
            Play("call Panel10_Table2 Btn_DishClick");
        }
        Play("call Panel10_Table2 Btn_DishClick", "call UIRoot Btn_PanelClose", "call Panel10_Drink Open");
        // Each entry is one Btn_Chage index, in the order given. Afterwards the last glass shows
        // Drink9 and the first no longer takes clicks.
        Repeat("call Panel10_Drink Btn_Chage", 0, 1, 1, 4, 2, 6, 3, 4, 4, 6, 5, 8, 7, 9);
        Assert.Contains("DrinkImages9 [Drink9]", Screen);
        Assert.False(Get<UnityEngine.UI.Image>("DrinkImages0").raycastTarget);
        Play("call UIRoot Btn_PanelClose", "call Mission10 Btn_OpenDoor");
        Select("Dish");
        Play("call Panel10_Door Btn_DoorClick", "call Mission10 Btn_OpenDoor");
        Assert.Contains("Name0 \"Me\"", Screen);
        // The ending talk hides the bag and the help button.
        Assert.Null(GameObject.Find("Window_Bag"));
        Assert.Null(GameObject.Find("HelpBtnImage"));
        SkipTalk();
        Play("call Panel10_End Btn_Back");
        Assert.Null(GameObject.Find("Mission10"));
        // Back on the start screen, the mission index shows the tenth mission.
        Assert.Contains("MissionIndex \"Ⅹ\"", Screen);
    }

    [Fact]
    public void MissionTenWrongCandlesGoOutAndTheDishNeedsThreeFoods()
    {
        StartMission(10);
        GetMissionTenLighter();
        LightMissionTenCandles(3, 1, 2);
        Assert.InRange(Get<RectTransform>("PointerTrans0").localEulerAngles.z, 264, 276);
        // Candles lit out of order still burn, and the pointer shows the same value.
        Assert.Contains("FireImages3 [Flame]", Screen);
        LightMissionTenCandles(3);
        Play("wait 1");
        // Lighting candle 3 a second time puts out every flame after a second.
        Assert.DoesNotContain("[Flame]", Screen);
        // Adding 6 and taking the remainder by 360 lets a pointer just below 0 pass: 358 + 6 =
        // 364, and 364 % 360 = 4, which is inside 0 to 12.
        Assert.InRange((Get<RectTransform>("PointerTrans0").localEulerAngles.z + 6) % 360, 0, 12);
        LightMissionTenCandles(0);
        // The lighter stays in the bag until all four candles are lit.
        Assert.Contains("Icon [Lighter]", Screen);
        LightMissionTenCandles(1, 2, 3);
        Assert.DoesNotContain("Icon [Lighter]", Screen);
        GetMissionTenFoods();
        // A dish click with nothing selected places nothing.
        Play("call Panel10_Table2 Btn_DishClick");
        foreach (string food in new[] { "Peanut", "Drink" })
        {
            Select(food);
            Play("call Panel10_Table2 Btn_DishClick");
        }
        Play("call Panel10_Table2 Btn_DishClick");
        // With only two foods placed the dish is not given, and the chicken is still in the bag.
        Assert.DoesNotContain("Icon [Dish]", Screen);
        Assert.Contains("Icon [Chicken]", Screen);
    }
}
