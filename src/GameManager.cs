using System.Text.RegularExpressions;
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
    public enum SoundState { BUTTONCLICKSOUND }
    public enum GameState { GAMEPLAY, STORE, CRASHED, TIMEOVER }

    // One clip for each SoundState, in its order.
    public AudioClip[] sounds;
    public GameState gameState = GameState.GAMEPLAY;
    private GameState previousGameState = GameState.GAMEPLAY;
    // Seconds the player has for the level.
    public float levelTime;

    void Start()
    {
        levelTime = Constants.timePerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1];
    }

    public void ChangeState(SoundState sound)
    {
        GetComponent<AudioSource>().PlayOneShot(sounds[(int)sound]);
    }

    public void ChangeState(SoundState sound, GameState state)
    {
        ChangeState(sound);
        previousGameState = gameState;
        gameState = state;
    }

    public GameState GetPreviousGameState()
    {
        return previousGameState;
    }

    public void AddTime(float seconds)
    {
        levelTime += seconds;
    }

    /// <summary>
    /// Asks the store for the package. A coin package credits the coins its id ends with; the empty
    /// id is ad removal. The store menu is told through Unlock.
    /// </summary>
    public void PurchasePackage(string package)
    {
        if (!Billing.Purchase(package))
        {
            Debug.Log("purchase not paid: " + package);
            return;
        }
        if (package != string.Empty)
            UserPrefs.totalCoins += int.Parse(Regex.Match(package, @"\d+$").Value);
        FindObjectOfType<StoreMenuListener>().Unlock(package);
    }
}
