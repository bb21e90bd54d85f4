/*
 * Exercises the store window and the payment path from the start screen and from the in-mission
 * tip panel. The one-day first-purchase offer is read back from the TimeText countdown. It is
 * driven by rewriting InstallTime, counted in seconds, in PlayerPrefs before a Restart. Purchases
 * go through APaymentHelper, and the PayResult message on YJCallBackGo decides the floating text,
 * the tip count and whether the first-purchase offer stays shown.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// Reads the countdown from the TimeText label and parses its digits and colons as a TimeSpan;
    /// for example, "23:59:58" becomes 23 hours, 59 minutes and 58 seconds.
    /// </summary>
    TimeSpan LeftOnOffer()
    {
        return TimeSpan.Parse(Regex.Match(Screen, "TimeText \"([0-9:]+)\"").Groups[1].Value);
    }

    [Fact]
    public void OneDayOfferCountsDownAndHidesForGoodWhenItRunsOut()
    {
        Play("call Window_Start Btn_StoreClick");
        Assert.Contains("FirstBuy [FirstPurchaseOffer]", Screen);
        TimeSpan left = LeftOnOffer();
        // Right after install the offer must have just under a full day left.
        Assert.InRange(left, TimeSpan.FromHours(23.9), TimeSpan.FromHours(24));
        Play("wait 3");
        // After a 3 second wait the countdown must have dropped by 2 to 4 seconds, which leaves
        // room for frame timing.
        Assert.InRange(left - LeftOnOffer(), TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(4));
        long now = long.Parse(PlayerPrefs.GetString("InstallTime"));
        // Moving InstallTime back by one day less 10 seconds leaves about 10 seconds on the offer,
        // so the 11 second wait lets it run out while the store is open.
        PlayerPrefs.SetString("InstallTime", (now - 86400 + 10).ToString());
        Restart();
        Play("call Window_Start Btn_StoreClick");
        Assert.Contains("TimeText", Screen);
        Play("wait 11");
        Assert.DoesNotContain("TimeBuy", Screen);
        // Expiry sets BuyOutOfDateTimeProduct to 1. The key is deleted next, so the two-day case
        // shows the offer is hidden by InstallTime alone.
        Assert.Equal(1, PlayerPrefs.GetInt("BuyOutOfDateTimeProduct"));
        PlayerPrefs.DeleteKey("BuyOutOfDateTimeProduct");
        PlayerPrefs.SetString("InstallTime", (now - 2 * 86400).ToString());
        Restart();
        Play("call Window_Start Btn_StoreClick");
        Assert.DoesNotContain("TimeBuy", Screen);
    }

    [Fact]
    public void BuyingGoesToThePaymentSdkWhichAnswersUnpaid()
    {
        // Buying pack 4 hands off to APaymentHelper, which answers unpaid, so the failure text
        // shows and TipCount stays 0.
        Play("call Window_Start Btn_StoreClick", "call Window_Store Btn_Buy 4");
        Assert.Contains("FloatingText \"购买失败！\"", Screen);
        Assert.Equal(0, PlayerPrefs.GetInt("TipCount"));
        Assert.Empty((string)typeof(APaymentHelper).GetField("PayId", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
        Assert.False(APaymentHelper.isPaid("4"));
        // setPaid leaves isPaid unchanged, and it keeps returning false.
        APaymentHelper.setPaid("4");
        Assert.False(APaymentHelper.isPaid("4"));
        Assert.Equal(0, APaymentHelper.getUserId());
        Assert.True(APaymentHelper.isMusicEnabled());
        APaymentHelper.Init();
        // quit lets the log be read: Init must have logged initResult with "0", and no line may
        // start with Exception.
        Play("wait 0.1", "quit");
        Assert.Contains(Debug.Lines, line => line.Contains("initResult=") && line.Contains("\"0\""));
        Assert.DoesNotContain(Debug.Lines, line => line.StartsWith("Exception"));
    }

    [Fact]
    public void ASuccessfulPurchaseAddsThePacksTipsAndTheFirstPurchaseHidesItsOffer()
    {
        StartMission(1);
        Play("call UIRoot Btn_ShowTip");
        // A successful payment for pack 1 raises both tip counters to 18 and shows the success
        // text.
        PaySucceeds("1");
        Assert.Contains("HelpCountText \"18\"", Screen);
        Assert.Contains("TipCountText \"18\"", Screen);
        Assert.Contains("FloatingText \"购买成功！\"", Screen);
        Play("call Window_Tips Btn_OpenBuyPanel");
        Assert.Contains("FirstBuy [FirstPurchaseOffer]", Screen);
        // Pack 0 is the first-purchase offer. It brings TipCount from 18 to 20, hides FirstBuy and
        // is recorded as the last analytics event with id "0".
        PaySucceeds("0");
        Assert.Equal(20, PlayerPrefs.GetInt("TipCount"));
        Assert.DoesNotContain("FirstBuy", Screen);
        Assert.Equal("0", Analytics.Events[Analytics.Events.Count - 1].Value["id"]);
        // A PayResult with result "2" shows the cancel text.
        GameObject.Find("YJCallBackGo").SendMessage("PayResult", "{\"result\":\"2\"}");
        Assert.Contains("FloatingText \"取消购买！\"", Screen);
        // After Restart the offer stays hidden, which shows the first purchase was saved.
        Restart();
        Play("call Window_Start Btn_StoreClick");
        Assert.DoesNotContain("FirstBuy", Screen);
    }
}
