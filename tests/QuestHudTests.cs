/*
 * Opens the quest HUD through the scene and checks its labels, slot sprites and visibility against
 * known quests. It also tracks the popup and blink timing as the engine clock advances in
 * 0.125-second frames, and checks that a quest change resets the counters. Each test builds a
 * fresh scene in the class constructor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class QuestHudTests
{
    readonly MenuScene scene = new MenuScene();

    /// <summary>
    /// An Animator bool that was never set reads false, so a new popup counts as shown.
    /// </summary>
    bool PopupHidden => scene.hud.questDetail.GetComponent<Animator>().GetBool("goHide");

    [Fact]
    public void StartShowsTheSavedQuestThenHidesThePopup()
    {
        scene.OpenQuestHud(4);
        var hud = scene.hud;
        Assert.Equal(4, ExperienceManager.currentQuest);
        // Quest index 4 is shown one-based, against Constants.totalQuests of 20.
        Assert.Equal("Quest: 5 / 20", hud.lbl_questNumber.text);
        Assert.Equal("Quest: 5 / 20", hud.qdlbl_questNumber.text);
        Assert.Equal("Reward:  50 XP \nCoins:  125 coins", hud.lbl_reward.text);
        Assert.Equal(hud.lbl_reward.text, hud.qdlbl_reward.text);
        Assert.Equal(new[] { "goat", "sheep" }, new[] { hud.image_1.sprite.name, hud.image_2.sprite.name });
        Assert.Equal(0, hud.image_3.GetComponent<CanvasGroup>().alpha);
        Assert.False(PopupHidden);
        // 4.875 seconds is 39 frames, and the popup is still shown. The 40th frame reaches 5.0,
        // and the hide falls due then.
        Engine.Run(4.875);
        Assert.False(PopupHidden);
        Engine.Run(0.125);
        Assert.True(PopupHidden);
    }

    [Fact]
    public void FirstQuestShowsSlotOneOnly()
    {
        scene.OpenQuestHud(0);
        var hud = scene.hud;
        Assert.Equal(1, hud.qdimage_1.GetComponent<CanvasGroup>().alpha);
        Assert.All(new[] { hud.image_2, hud.image_3, hud.qdimage_2, hud.qdimage_3 }, image => Assert.Equal(0, image.GetComponent<CanvasGroup>().alpha));
        Assert.Equal(0, hud.panel_specialQuest.alpha + hud.qdpanel_specialQuest.alpha);
    }

    [Fact]
    public void RefreshShowsEachQuestsTargets()
    {
        // The sprite expected in slot 1 for each quest index, 0 through 19.
        string[] first = { "sheep", "rabbit", "fox", "wolf", "goat", "deer", "stag", "cat", "snake", "deer",
                           "stag", "wolf", "lioness", "bear", "deer", "buffalo", "Rhino", "elephant", "lion", "Rhino" };
        scene.OpenQuestHud(0);
        var hud = scene.hud;
        for (var quest = 0; quest < Constants.totalQuests; quest++)
        {
            ExperienceManager.currentQuest = quest;
            hud.setUIComponents();
            Assert.Equal(first[quest], hud.image_1.sprite.name);
            Assert.Same(hud.image_1.sprite, hud.qdimage_1.sprite);
            // Counters are still 0 from opening the HUD, and each first target needs 1.
            Assert.Equal("0 / 1", hud.lbl_1.text);
        }
        ExperienceManager.currentQuest = 0;
        // Raising the quest 0 counter to 1 makes both the HUD count and the popup line show the
        // met target.
        hud.sheepCount = 1;
        hud.setUIComponents();
        Assert.Equal("1 / 1", hud.lbl_1.text);
        Assert.Equal("Kill one sheep", hud.qdlbl_1.text);
    }

    [Fact]
    public void RefreshCarriesVisibilityAndKeepsContentPastTheLastQuest()
    {
        scene.OpenQuestHud(3);
        var hud = scene.hud;
        // Quest 5 names no special line, so quest 3's carries over; it shows the second slot.
        ExperienceManager.currentQuest = 5;
        hud.setUIComponents();
        Assert.Equal(1, hud.qdpanel_specialQuest.alpha);
        Assert.Equal(1, hud.qdimage_2.GetComponent<CanvasGroup>().alpha);
        // Quest 18 shows slot 3; quest 12 does not name it, so it stays shown.
        foreach (var quest in new[] { 18, 12 })
        {
            ExperienceManager.currentQuest = quest;
            hud.setUIComponents();
        }
        Assert.Equal(1, hud.image_3.GetComponent<CanvasGroup>().alpha);
        ExperienceManager.currentQuest = 19;
        hud.setUIComponents();
        Assert.Equal(new[] { "buffalo", "0 / 2", "Hunt two buffalos" }, new[] { hud.image_3.sprite.name, hud.lbl_3.text, hud.qdlbl_3.text });
        // Index 20 lies past the last quest. Slot 1 changes, while slot 3 keeps quest 19's text.
        ExperienceManager.currentQuest = 20;
        hud.setUIComponents();
        Assert.Equal(new[] { "Rhino", "0 / 2", "Hunt two buffalos" }, new[] { hud.image_1.sprite.name, hud.lbl_3.text, hud.qdlbl_3.text });
    }

    [Fact]
    public void RefreshReopensThePopupForFiveSeconds()
    {
        scene.OpenQuestHud(0);
        // Five seconds reach the hide. The refresh shows the popup again, and another five seconds
        // hide it.
        Engine.Run(5);
        Assert.True(PopupHidden);
        scene.hud.setUIComponents();
        Assert.False(PopupHidden);
        Engine.Run(5);
        Assert.True(PopupHidden);
    }

    [Fact]
    public void QuestChangeResetsRewardNumberAndEveryCounter()
    {
        scene.OpenQuestHud(8);
        var hud = scene.hud;
        // Takes every public field whose name ends in "Count", so new counters are covered without
        // editing the test.
        var counters = typeof(QuestUIListener).GetFields().Where(field => field.Name.EndsWith("Count")).ToList();
        counters.ForEach(counter => counter.SetValue(hud, 1));
        // Set to true so that the reset can be seen clearing it.
        Constants.isDiggingDone = true;
        ExperienceManager.currentQuest = 9;
        hud.setCountsToDefaults();
        Assert.All(counters, counter => Assert.Equal(0, counter.GetValue(hud)));
        Assert.False(Constants.isDiggingDone);
        Assert.Equal("Quest: 10 / 20", hud.qdlbl_questNumber.text);
        // Quest index 9 is shown as 10 of 20, with 100 XP and 250 coins.
        Assert.Equal("Reward:  100 XP \nCoins:  250 coins", hud.qdlbl_reward.text);
    }

    [Fact]
    public void BlinkAlternatesStopsAfterFiveSecondsAndStartsAgain()
    {
        scene.OpenQuestHud(0);
        var panel = scene.hud.GetComponent<CanvasGroup>();
        scene.hud.BlinkQuestPanel();
        // The clock steps are 0.25, 0.75, 1.25, 5.75 and 7.75 seconds. The alpha alternates
        // between 0.5 and 1, settles at 1 after about five seconds, and stays there.
        Engine.Run(0.25);
        Assert.Equal(0.5f, panel.alpha);
        Engine.Run(0.5);
        Assert.Equal(1f, panel.alpha);
        Engine.Run(0.5);
        Assert.Equal(0.5f, panel.alpha);
        Engine.Run(4.5);
        Assert.Equal(1f, panel.alpha);
        Engine.Run(2);
        Assert.Equal(1f, panel.alpha);
        // A second call starts the blinking again from the settled panel.
        scene.hud.BlinkQuestPanel();
        Engine.Run(0.25);
        Assert.Equal(0.5f, panel.alpha);
    }
}
