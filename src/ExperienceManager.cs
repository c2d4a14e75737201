using UnityEngine;

/// <summary>
/// Sits on the object tagged "Manager"; keeps the player's current quest, 0 to Constants.totalQuests - 1.
/// </summary>
public class ExperienceManager : MonoBehaviour
{
    public const string questKey = "currentQuest";
    public static int currentQuest = 0;

    public void loadQuest()
    {
        currentQuest = PlayerPrefs.GetInt(questKey, 0);
    }
}
