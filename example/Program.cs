// The start: reads one command a line from standard input, does the engine's part for this scene,
// and prints after each what the player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds the scene once; every command after this works on that scene and its static engine state.
var scene = new MenuScene();
Console.WriteLine("commands: quest N | count ANIMAL N | next N | blink | wait S | state NAME | store COINS ADSREMOVED | level E L | click NAME");
// Reads until standard input ends, when ReadLine returns null.
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A blank or all-space line has no words and is skipped without a frame or a display.
    if (words.Length == 0)
        continue;
    // A bad number, a missing word or a script that throws lands in the catch below. The scene is
    // then still shown.
    try
    {
        switch (words[0])
        {
            case "quest":
                scene.OpenQuestHud(int.Parse(words[1]));
                break;
            case "count":
                // Builds the field name from the animal. For example, "count sheep 1" sets
                // sheepCount to 1 and then refreshes the HUD. An unknown animal makes GetField
                // return null, so SetValue throws and the error is printed. Before any "quest"
                // command, hud is null and this also throws.
                typeof(QuestUIListener).GetField(words[1] + "Count").SetValue(scene.hud, int.Parse(words[2]));
                scene.hud.setUIComponents();
                break;
            case "next":
                // Sets the static quest directly and does not save it to PlayerPrefs. The counters
                // are then reset before the refresh.
                ExperienceManager.currentQuest = int.Parse(words[1]);
                scene.hud.setCountsToDefaults();
                scene.hud.setUIComponents();
                break;
            case "blink":
                scene.hud.BlinkQuestPanel();
                break;
            case "wait":
                // The clock moves in 0.125-second steps until it reaches or passes the target.
                // "wait 5" runs 40 frames, and "wait 0.1" still runs one full step.
                Engine.Run(double.Parse(words[1]));
                break;
            case "state":
                // Parses the state name without regard to case, so "state crashed" works. Like
                // every ChangeState with a sound, it also plays the click.
                scene.game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, Enum.Parse<GameManager.GameState>(words[1], true));
                break;
            case "store":
                scene.OpenStore(int.Parse(words[1]), bool.Parse(words[2]));
                break;
            case "level":
                scene.StartLevel(int.Parse(words[1]), int.Parse(words[2]));
                break;
            case "click":
                if (!scene.Click(words[1]))
                    Console.WriteLine("no button " + words[1] + " is open");
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                // An unknown command skips the extra frame and the display.
                continue;
        }
        // Runs one more frame at the unchanged clock, so Update, LateUpdate and any Invoke already
        // due run before the display.
        Engine.Frame();
    }
    catch (Exception e)
    {
        // The engine logs what a script throws and goes on.
        Console.WriteLine("error: " + e.Message);
    }
    Show(scene);
}

static void Show(MenuScene scene)
{
    var hud = scene.hud;
    // Stays null until the first "quest" command opens the HUD.
    if (hud == null)
        Console.WriteLine("HUD     closed");
    else
    {
        Console.WriteLine($"HUD     {hud.lbl_questNumber.text} | {Flat(hud.lbl_reward)} | panel alpha {hud.GetComponent<CanvasGroup>().alpha}");
        Console.WriteLine($"  slots {Slot(hud.image_1, hud.lbl_1)} {Slot(hud.image_2, hud.lbl_2)} {Slot(hud.image_3, hud.lbl_3)} special {Special(hud.panel_specialQuest, hud.lbl_specialQuest)}");
        // GetBool reads false for a name never set, so a new popup prints as shown.
        Console.WriteLine($"  popup {(hud.questDetail.GetComponent<Animator>().GetBool("goHide") ? "hidden" : "shown")} | {hud.qdlbl_questNumber.text} | {Flat(hud.qdlbl_reward)}");
        Console.WriteLine($"        {Slot(hud.qdimage_1, hud.qdlbl_1)} {Slot(hud.qdimage_2, hud.qdlbl_2)} {Slot(hud.qdimage_3, hud.qdlbl_3)} special {Special(hud.qdpanel_specialQuest, hud.qdlbl_specialQuest)}");
    }
    // FindWithTag finds active objects only, so a store whose root was hidden or destroyed prints
    // as closed.
    Console.WriteLine(GameObject.FindWithTag("StoreMenu") == null ? "Store   closed"
        : $"Store   balance {scene.storeBalance.text}, remove-ads offer {(scene.removeAdsOffer.activeSelf ? "shown" : "hidden")}");
    Console.WriteLine(GameObject.FindWithTag("Tutorial") == null ? "Dialog  closed" : "Dialog  " + scene.challengeText.text);
    var game = scene.game;
    // StartLevel replaces the GameManager and its AudioSource, so the sound history restarts after
    // each "level" command. An empty history prints "none".
    Console.WriteLine($"Game    state {game.gameState} (before it {game.GetPreviousGameState()}), level clock {game.levelTime} s, challenge {Constants.ChallengeState}, last sound {scene.audio.played.LastOrDefault()?.name ?? "none"}");
    Console.WriteLine($"Menus   start menu {(scene.startMenu.activeSelf ? "shown" : "hidden")}, sub-menu {(scene.subMenu.activeSelf ? "shown" : "hidden")}, coins {UserPrefs.totalCoins}, ads removed {UserPrefs.isIgnoreAds}");
}

// Joins the lines of a label onto one line. For example, "Reward:  50 XP \nCoins:  125 coins"
// prints as one line.
static string Flat(Text label) => label.text.Replace("\n", " ");

// A slot counts as hidden when its image's CanvasGroup alpha is 0. A shown slot with no sprite
// prints "-".
static string Slot(Image image, Text label) =>
    image.GetComponent<CanvasGroup>().alpha == 0 ? "[hidden]" : $"[{image.sprite?.name ?? "-"}: {Flat(label)}]";

static string Special(CanvasGroup panel, Text label) => panel.alpha == 0 ? "hidden" : "\"" + Flat(label) + "\"";
