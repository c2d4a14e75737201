using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that the scripts look up and wires their public fields as the editor would.
/// The tests use this very wiring.
/// </summary>
public class MenuScene
{
    // The sprite names that QuestUIListener asks ReferenceScript for.
    static readonly string[] spriteNames =
    {
        "lion", "lioness", "bear", "buffalo", "zebra", "Rhino", "elephant", "fox", "cat",
        "deer", "snake", "wolf", "goat", "stag", "rabbit", "mouse", "sheep",
    };

    readonly AudioClip click = new AudioClip { name = "click" };
    readonly Dictionary<string, Action> clicks = new Dictionary<string, Action>();
    readonly List<GameObject> questHud = new List<GameObject>(), store = new List<GameObject>(), dialog = new List<GameObject>();

    public GameManager game;
    public AudioSource audio;
    public readonly GameObject startMenu, subMenu;
    public QuestUIListener hud;
    public Text storeBalance, challengeText;
    public GameObject removeAdsOffer;

    /// <summary>An empty scene with the managers, the hidden start menu and a sub-menu button.</summary>
    public MenuScene()
    {
        Engine.Reset();
        Make<ReferenceScript>("Referrer", "Referrer").sprites = spriteNames.Select(name => new Sprite { name = name }).ToArray();
        Make<ExperienceManager>("Manager", "Manager");
        LoadGameManager();
        startMenu = new GameObject("StartMenu");
        startMenu.SetActive(false);
        Make<MenuManager>("MenuManager").startMenu = startMenu;
        subMenu = new GameObject("SubMenu");
        subMenu.SetActive(false);
        Button<OnClickHandlerScript>("btn_SubMenu", "OnClick", null, subMenu);
        Engine.Frame();
    }

    /// <summary>Saves the quest and opens the quest HUD with its popup in place of any before.</summary>
    public void OpenQuestHud(int quest)
    {
        PlayerPrefs.SetInt(ExperienceManager.questKey, quest);
        Close(questHud);
        hud = Make<QuestUIListener>("QuestPanel", "Untagged", questHud);
        hud.gameObject.AddComponent<CanvasGroup>();
        foreach (var field in typeof(QuestUIListener).GetFields())
        {
            if (field.FieldType == typeof(Text))
                field.SetValue(hud, Make<Text>(field.Name, "Untagged", questHud));
            else if (field.FieldType == typeof(CanvasGroup))
                field.SetValue(hud, Make<CanvasGroup>(field.Name, "Untagged", questHud));
            else if (field.FieldType == typeof(Image))
            {
                var image = Make<Image>(field.Name, "Untagged", questHud);
                image.gameObject.AddComponent<CanvasGroup>();
                field.SetValue(hud, image);
            }
        }
        hud.questDetail = Make<Animator>("questDetail", "Untagged", questHud).gameObject;
        Engine.Frame();
    }

    /// <summary>Saves the balance and the ad flag, moves the game to STORE and opens the store menu.</summary>
    public void OpenStore(int coins, bool adsRemoved)
    {
        UserPrefs.totalCoins = coins;
        UserPrefs.isIgnoreAds = adsRemoved;
        game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        Close(store);
        store.Add(new GameObject("StoreMenu") { tag = "StoreMenu" });
        removeAdsOffer = new GameObject("sprite_PurchaseAddRemove") { tag = "sprite_PurchaseAddRemove" };
        store.Add(removeAdsOffer);
        storeBalance = Make<Text>("lbl_CoinsStoreMenu", "lbl_CoinsStoreMenu", store);
        foreach (var name in new[] { "btn_Package1", "btn_Package2", "btn_Package3", "btn_Package4", "btn_Package5", "removAds", "btn_Store", "btn_Back" })
            Button<StoreMenuListener>(name, "BtnOnClick", store);
        Engine.Frame();
    }

    /// <summary>Saves episode and level, starts the level and opens its challenge dialog.</summary>
    public void StartLevel(int episode, int level)
    {
        UserPrefs.currentEpisode = episode;
        UserPrefs.currentLevel = level;
        UnityEngine.Object.Destroy(game.gameObject);
        LoadGameManager();
        Close(dialog);
        dialog.Add(new GameObject("Tutorial") { tag = "Tutorial" });
        challengeText = Make<Text>("challengeText", "Untagged", dialog);
        foreach (var name in new[] { "CloseBtn", "AcceptBtn", "RejectBtn" })
            Button<TotorialListener>(name, "OnClick", dialog).challengeText = challengeText;
        Engine.Frame();
    }

    /// <summary>
    /// Clicks the named button of what is open; false when none is. A menu whose root object the
    /// click destroyed goes with all its objects, as its children would.
    /// </summary>
    public bool Click(string name)
    {
        if (!clicks.TryGetValue(name, out var onClick))
            return false;
        onClick();
        if (GameObject.FindWithTag("StoreMenu") == null)
            Close(store);
        if (GameObject.FindWithTag("Tutorial") == null)
            Close(dialog);
        return true;
    }

    void LoadGameManager()
    {
        game = Make<GameManager>("GameManager");
        game.sounds = new[] { click };
        audio = game.gameObject.AddComponent<AudioSource>();
    }

    void Close(List<GameObject> menu)
    {
        foreach (var part in menu)
        {
            UnityEngine.Object.Destroy(part);
            clicks.Remove(part.name);
        }
        menu.Clear();
    }

    T Button<T>(string name, string method, List<GameObject> menu, object argument = null) where T : MonoBehaviour, new()
    {
        var button = Make<T>(name, "Untagged", menu);
        clicks[name] = () => button.gameObject.SendMessage(method, argument);
        return button;
    }

    static T Make<T>(string name, string tag = "Untagged", List<GameObject> menu = null) where T : Component, new()
    {
        var part = new GameObject(name) { tag = tag };
        menu?.Add(part);
        return part.AddComponent<T>();
    }
}
