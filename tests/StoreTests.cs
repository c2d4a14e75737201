/*
 * Opens the store through the scene and checks the balance label, the ad offer, coins credited by
 * paid packages and the Back button's return to the previous game state. Billing.Paid is static,
 * so each test that sets it relies on Dispose to reset it for the next test.
 */
using System;
using UnityEngine;
using Xunit;

public class StoreTests : IDisposable
{
    readonly MenuScene scene = new MenuScene();

    /// <summary>
    /// Runs after each test, because Billing.Paid would otherwise carry over.
    /// </summary>
    public void Dispose() { Billing.Paid = false; }

    /// <summary>
    /// FindWithTag sees active objects only, so a destroyed or hidden store menu counts as closed.
    /// </summary>
    bool StoreOpen => GameObject.FindWithTag("StoreMenu") != null;

    [Fact]
    public void OpenShowsBalanceAndOffer()
    {
        scene.OpenStore(300, false);
        Assert.Equal("300", scene.storeBalance.text);
        Assert.True(scene.removeAdsOffer.activeSelf);
        // Reopening destroys the first store objects and makes new ones. This time the saved ad
        // flag hides the offer.
        scene.OpenStore(40, true);
        Assert.Equal("40", scene.storeBalance.text);
        Assert.False(scene.removeAdsOffer.activeSelf);
        // Every button's Start ran after the offer was hidden by the first; none may throw.
        Assert.True(scene.Click("btn_Package5"));
    }

    [Fact]
    public void UnpaidPurchaseOnlyClicks()
    {
        scene.OpenStore(300, false);
        foreach (var button in new[] { "btn_Package1", "removAds", "btn_Store" })
            scene.Click(button);
        // One sound comes from OpenStore's ChangeState and one from each of the three clicks.
        Assert.Equal(4, scene.audio.played.Count);
        Assert.Equal(300, UserPrefs.totalCoins);
        Assert.Equal("300", scene.storeBalance.text);
        Assert.False(UserPrefs.isIgnoreAds);
        Assert.True(scene.removeAdsOffer.activeSelf);
    }

    [Fact]
    public void PaidPackagesCreditTheirCoins()
    {
        scene.OpenStore(0, false);
        Billing.Paid = true;
        var total = 0;
        // Each paid package adds its coins to the running total. For example, the first two leave
        // 2500 + 8000 = 10500, and the label shows the same number.
        foreach (var (button, coins) in new[] { ("btn_Package1", 2500), ("btn_Package2", 8000), ("btn_Package3", 11000), ("btn_Package4", 23500), ("btn_Package5", 40000) })
        {
            scene.Click(button);
            total += coins;
            Assert.Equal(total, UserPrefs.totalCoins);
            Assert.Equal(total.ToString(), scene.storeBalance.text);
        }
    }

    [Fact]
    public void PaidAdRemovalHidesTheOfferAndLaterClicksWork()
    {
        scene.OpenStore(10, false);
        Billing.Paid = true;
        scene.Click("removAds");
        Assert.True(UserPrefs.isIgnoreAds);
        Assert.False(scene.removeAdsOffer.activeSelf);
        scene.Click("btn_Package1");
        // The starting 10 coins plus the first package's 2500 make 2510.
        Assert.Equal("2510", scene.storeBalance.text);
    }

    [Fact]
    public void UnknownButtonOnlyClicksAndRefreshes()
    {
        scene.OpenStore(10, false);
        // A listener whose button the scene never registered, so it is messaged directly instead
        // of through Click.
        var other = new GameObject("btn_Other");
        other.AddComponent<StoreMenuListener>();
        Engine.Frame();
        UserPrefs.totalCoins = 70;
        other.SendMessage("BtnOnClick");
        Assert.Equal("70", scene.storeBalance.text);
        // One sound from OpenStore and one from this click.
        Assert.Equal(2, scene.audio.played.Count);
        Assert.True(StoreOpen);
        Assert.Equal(GameManager.GameState.STORE, scene.game.gameState);
    }

    [Fact]
    public void BackRestoresThePreviousStateAndReopensTheStartMenu()
    {
        scene.OpenStore(10, false);
        scene.Click("btn_Back");
        Assert.False(StoreOpen);
        // The first Back closed the store, which also removed its buttons from the click table.
        Assert.False(scene.Click("btn_Back"));
        // OpenStore moved the state from GAMEPLAY to STORE, and Back returns to the state before
        // it.
        Assert.Equal(GameManager.GameState.GAMEPLAY, scene.game.gameState);
        Assert.True(scene.startMenu.activeSelf);
    }

    [Fact]
    public void BackAfterCrashOrTimeOverKeepsTheStartMenuClosed()
    {
        foreach (var state in new[] { GameManager.GameState.CRASHED, GameManager.GameState.TIMEOVER })
        {
            // Entering CRASHED or TIMEOVER before the store means Back restores that state, and
            // the start menu stays hidden.
            scene.game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, state);
            scene.OpenStore(10, false);
            scene.Click("btn_Back");
            Assert.False(StoreOpen);
            Assert.Equal(state, scene.game.gameState);
            Assert.False(scene.startMenu.activeSelf);
        }
    }
}
