/*
 * Shows a challenge offer when a level begins. The offered time is the level's time limit minus 20
 * seconds. Accept takes those 20 seconds off the game timer and sets Constants.ChallengeState.
 * Close and Reject clear it. All three destroy the Tutorial object and switch GameManager to
 * GAMEPLAY.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotorialListener : MonoBehaviour
{
    public Text challengeText;
    // Use this for initialization
    void Start()
    {
        // timePerLevel is indexed by the one-based episode and level, so both must be at least 1.
        // For example, a limit of 90 for episode 1, level 1 is read from [0,0] and shown as "70".
        string seconds = (Constants.timePerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel - 1] - 20f).ToString();
        challengeText.GetComponent<Text>().text = "Complete this levele in " + seconds + " seconds without any fault to earn bonus points.";
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        if (this.name.Equals("CloseBtn"))
        {
            Destroy(GameObject.FindWithTag("Tutorial"));
            Resources.UnloadUnusedAssets();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            Constants.ChallengeState = false;
        }
        else if (this.name.Equals("AcceptBtn"))
        {
            // The 20 seconds removed here match the 20 subtracted in the offer text.
            SingeltonBase<GameManager>.Instance.AddTime(-20f);
            Constants.ChallengeState = true;
            Destroy(GameObject.FindWithTag("Tutorial"));

            Resources.UnloadUnusedAssets();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        }
        else if (this.name.Equals("RejectBtn"))
        {
            Debug.LogError("Challenge Rejected");
            Destroy(GameObject.FindWithTag("Tutorial"));
            Resources.UnloadUnusedAssets();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            Constants.ChallengeState = false;
        }
    }
}
