/*
 * Shows the current quest's goals in two places: a compact quest panel (the image_/lbl_ slots) and
 * a detail popup (the qd-prefixed fields). Start finds the ReferenceScript through the "Referrer"
 * tag and has ExperienceManager load the quest. It then hides slots 2 and 3 and the special-quest
 * panels, writes the quest number and reward, and calls setUIComponents. That method fills each
 * slot with a sprite and text chosen by ExperienceManager.currentQuest, then opens the popup
 * through its Animator and closes it five seconds later. Within this class the kill counts are
 * read only in setUIComponents, so after changing them it must be called again to refresh the
 * labels. BlinkQuestPanel starts a blink of this object's CanvasGroup, which LateUpdate drives
 * through Invoke timers.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestUIListener : MonoBehaviour
{

    //lions thing
    public Image image_1;
    public Image image_2;
    public Image image_3;
    public Text lbl_1;
    public Text lbl_2;
    public Text lbl_3;

    /// <summary>
    /// Reward text is written in both Start and setCountsToDefaults with the same formula, and
    /// qdlbl_reward always gets the same text.
    /// </summary>
    public Text lbl_reward;
    //quest detail vars
    public Image qdimage_1;
    public Image qdimage_2;
    public Image qdimage_3;
    public Text qdlbl_1;
    public Text qdlbl_2;
    public Text qdlbl_3;

    public Text qdlbl_reward;
    /// <summary>
    /// Needs an Animator with a bool parameter "goHide": false shows the popup and true hides it.
    /// </summary>
    public GameObject questDetail;
    public GameObject panel_nextQuest;
    public Text lbl_nextQuest;
    public Text lbl_questNumber;
    public Text lbl_specialQuest;
    /// <summary>
    /// Starts at alpha 0; only the rescue quests (3, 11) and the carrion quests (9, 14) raise it to
    /// 1, and its text comes from lbl_specialQuest.
    /// </summary>
    public CanvasGroup panel_specialQuest;

    //quest detail vars
    public GameObject qdpanel_nextQuest;
    public Text qdlbl_nextQuest;
    public Text qdlbl_questNumber;
    public Text qdlbl_specialQuest;
    public CanvasGroup qdpanel_specialQuest;

    /// <summary>
    /// These CanvasGroups are fetched in Start from image_1..image_3. Setting alpha 0 or 1 is how
    /// each goal slot is hidden or shown, so setUIComponents must not run before Start has assigned
    /// them.
    /// </summary>
    private CanvasGroup panel_1;
    private CanvasGroup panel_2;
    private CanvasGroup panel_3;

    //quest det vars
    private CanvasGroup qdpanel_1;
    private CanvasGroup qdpanel_2;
    private CanvasGroup qdpanel_3;

    //animal names
    private string lion;
    private string lioness;
    private string bear;
    private string buffalo;
    private string zebra;
    private string rhino;
    private string elephant;
    private string fox;
    private string wildcat;
    private string deer;
    private string snake;
    private string wolf;
    private string stag;
    private string sheep;
    private string goat;
    private string hare;
    private string rat;

    //animals counts
    public int ratCount = 0;
    public int hareCount = 0;
    public int anacondaCount = 0;
    public int wildCatCount = 0;
    public int foxCount = 0;
    public int deerCount = 0;
    public int wolfCount = 0;
    public int stagCount = 0;
    public int sheepCount = 0;
    public int goatCount = 0;
    public int lionCount = 0;
    public int lionessCount = 0;
    public int bearCount = 0;
    public int zebraCount = 0;
    public int buffaloCount = 0;
    public int rhinoCount = 0;
    public int elephantCount = 0;

    //special animals
    public int carrionCount = 0;
    public int beehiveCount = 0;

    //quest panel blink
    private bool isBlink = false;
    private bool fadePanel = false;
    private bool stopBlink = false;

    //local script refferer
    private ReferenceScript references;

    // Use this for initialization
    void Start()
    {
        // Requires an active object tagged "Referrer" that carries ReferenceScript. FindWithTag
        // returns null when none is found, and GetComponent on that null would throw. Every
        // GetSprite call in setUIComponents uses this reference.
        references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        isBlink = false;
        fadePanel = false;
        stopBlink = false;
        //set sprite names
        setSpriteNames();
        // Runs before currentQuest is read below, so the number, reward and goals reflect whatever
        // loadQuest leaves in ExperienceManager.
        GameObject.FindWithTag("Manager").GetComponent<ExperienceManager>().loadQuest();
        panel_1 = image_1.GetComponent<CanvasGroup>();
        panel_2 = image_2.GetComponent<CanvasGroup>();
        panel_3 = image_3.GetComponent<CanvasGroup>();
        // Only slot 1 starts visible. Slots 2 and 3 and the special panel stay hidden until a
        // quest case sets their alpha to 1.
        panel_2.alpha = 0;
        panel_3.alpha = 0;
        panel_specialQuest.alpha = 0;

        qdpanel_1 = qdimage_1.GetComponent<CanvasGroup>();
        qdpanel_2 = qdimage_2.GetComponent<CanvasGroup>();
        qdpanel_3 = qdimage_3.GetComponent<CanvasGroup>();
        qdpanel_2.alpha = 0;
        qdpanel_3.alpha = 0;
        qdpanel_specialQuest.alpha = 0;

        //set quest numbers
        int quest = ExperienceManager.currentQuest + 1;
        //set quest number here
        lbl_questNumber.GetComponent<Text>().text = "Quest: " + quest + " / " + Constants.totalQuests;
        qdlbl_questNumber.GetComponent<Text>().text = "Quest: " + quest + " / " + Constants.totalQuests;

        //set reward label component
        int reward = 10 * (ExperienceManager.currentQuest + 1);
        lbl_reward.GetComponent<Text>().text = "Reward:  " + reward + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)) + " coins";

        //set quest detial label componenet
        qdlbl_reward.GetComponent<Text>().text = "Reward:  " + reward + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)) + " coins";
        // Called last, because it needs references and the panel CanvasGroups assigned above.
        setUIComponents();
    }

    /// <summary>
    /// Assigns the sprite names used as GetSprite keys; some differ from the field name (hare uses
    /// "rabbit", rat uses "mouse", wildcat uses "cat", rhino is capitalised).
    /// </summary>
    private void setSpriteNames()
    {
        lion = "lion";
        lioness = "lioness";
        bear = "bear";
        buffalo = "buffalo";
        zebra = "zebra";
        rhino = "Rhino";
        elephant = "elephant";
        fox = "fox";
        wildcat = "cat";
        deer = "deer";
        snake = "snake";
        wolf = "wolf";
        goat = "goat";
        stag = "stag";
        hare = "rabbit";
        rat = "mouse";
        sheep = "sheep";
    }

    /// <summary>
    /// LateUpdate runs every frame, but the flags limit it to scheduling one StopBlinking per blink
    /// and one dim cycle at a time. With the half-second timers, the panel goes through about five
    /// one-second dim/bright cycles before StopBlinking clears isBlink.
    /// </summary>
    void LateUpdate()
    {
        if (isBlink)
        {
            if (!stopBlink)
            {
                // Stop blinking after five seconds.
                Invoke("StopBlinking", 5.0f);
                stopBlink = true;
            }

            //Fading the panel
            if (!fadePanel)
            {
                GetComponent<CanvasGroup>().alpha = 0.5f;
                // fadePanel stays true through the dim half second and the bright half second; it
                // is cleared only by SetFadePanel, which gives a one-second cycle.
                fadePanel = true;
                // Let the panel stay faded for half a second
                Invoke("ResetFadePanel", 0.5f);
            }
        }
    }

    /// <summary>
    /// Invokes already queued still run after StopBlinking, so a panel dimmed late in the blink is
    /// still brought back to alpha 1 here.
    /// </summary>
    void ResetFadePanel()
    {
        GetComponent<CanvasGroup>().alpha = 1.0f;
        Invoke("SetFadePanel", 0.5f);
    }

    /// <summary>
    /// Clearing fadePanel lets the next LateUpdate start another cycle if isBlink is still true.
    /// </summary>
    void SetFadePanel()
    {
        fadePanel = false;
    }
    /// <summary>
    /// stopBlink is cleared too, so a later BlinkQuestPanel schedules a fresh five-second stop.
    /// </summary>
    void StopBlinking()
    {
        isBlink = false;
        stopBlink = false;
    }

    /// <summary>
    /// Picks the goals for currentQuest 0 through 19; any other value matches no case and leaves
    /// the previous sprites and texts. Each case writes the compact label as "count / target" and
    /// the detail text, and sets alpha only on the panels it names. Every other panel keeps the
    /// alpha from Start or from the previous call; for example, quest 17 leaves panel_2 as quest 16
    /// set it. Sprites come from references.GetSprite with the names set in setSpriteNames.
    /// </summary>
    public void setUIComponents()
    {

        switch (ExperienceManager.currentQuest)
        {
            // Quests 0 to 2 each use slot 1 alone, with a target of one kill.
            case 0:
                //set big images using
               image_1.sprite=references.GetSprite(sheep);
                Text lbl_11 = lbl_1.GetComponent<Text>();
                lbl_11.text = sheepCount + " / 1";

                qdimage_1.sprite = references.GetSprite(sheep);
                Text qdlbl_11 = qdlbl_1.GetComponent<Text>();
                qdlbl_11.text = "Kill one sheep";
                
                
                break;

            case 1:
               
               image_1.sprite=references.GetSprite(hare);
                Text lbl_12 = lbl_1.GetComponent<Text>();
                lbl_12.text = hareCount + " / 1";

                qdimage_1.sprite = references.GetSprite(hare);
                Text qdlbl_12 = qdlbl_1.GetComponent<Text>();
                qdlbl_12.text = "Kill one rabbit";
                

                break;

            case 2:

                
                image_1.sprite=references.GetSprite(fox);
                Text lbl_13 = lbl_1.GetComponent<Text>();
                lbl_13.text = foxCount + " / 1";

                qdimage_1.sprite = references.GetSprite(fox);
                Text qdlbl_13 = qdlbl_1.GetComponent<Text>();
                qdlbl_13.text = "Kill one fox";
                

                break;

            case 3:

                //set big images using
                
                image_1.sprite=references.GetSprite(wolf);
                Text lbl_14 = lbl_1.GetComponent<Text>();
                lbl_14.text = wolfCount + " / 1";
                // The rescue quest turns on the special panel with its instruction. The slot count
                // is still wolfCount, so whatever raises wolfCount drives this label.
                panel_specialQuest.alpha = 1;
                lbl_specialQuest.GetComponent<Text>().text = "Find cage and rescue wolf";

                qdimage_1.sprite = references.GetSprite(wolf);
                Text qdlbl_14 = qdlbl_1.GetComponent<Text>();
                qdlbl_14.text = "Rescue your partner";
                qdpanel_specialQuest.alpha = 1;
                qdlbl_specialQuest.GetComponent<Text>().text = "Find cage and rescue wolf";

                break;

            case 4:

                //set big images using
                
                image_1.sprite=references.GetSprite(goat);
                Text lbl_15 = lbl_1.GetComponent<Text>();
                lbl_15.text = goatCount + " / 1";
                // Quest 4 is the first case that turns on slot 2, and it hides the special panel
                // that quest 3 turned on.
                panel_2.alpha = 1;
                panel_specialQuest.alpha = 0;

                Text lbl_25 = lbl_2.GetComponent<Text>();
                lbl_25.text = sheepCount + " / 1";
                image_2.sprite = references.GetSprite(sheep);

                qdimage_1.sprite = references.GetSprite(goat);
                Text qdlbl_15 = qdlbl_1.GetComponent<Text>();
                qdlbl_15.text = "Fight with goat";
                qdpanel_2.alpha = 1;
                qdpanel_specialQuest.alpha = 0;
                Text qdlbl_25 = qdlbl_2.GetComponent<Text>();
                qdlbl_25.text = "Kill one sheep";
                qdimage_2.sprite = references.GetSprite(sheep);

                break;

            case 5:

                
                image_1.sprite=references.GetSprite(deer);
                Text lbl_16 = lbl_1.GetComponent<Text>();
                lbl_16.text = deerCount + " / 1";
                // The special panel is not touched here, so it keeps the value quest 4 gave it.
                panel_2.alpha = 1;

                Text lbl_26 = lbl_2.GetComponent<Text>();
                lbl_26.text = sheepCount + " / 1";
                image_2.sprite = references.GetSprite(sheep);

                qdimage_1.sprite = references.GetSprite(deer);
                Text qdlbl_16 = qdlbl_1.GetComponent<Text>();
                qdlbl_16.text = "Hunt a deer";
                qdpanel_2.alpha = 1;

                Text qdlbl_26 = qdlbl_2.GetComponent<Text>();
                qdlbl_26.text = "Kill a sheep";
                qdimage_2.sprite = references.GetSprite(sheep);

                break;

            case 6:

                //set big images using
                
                image_1.sprite=references.GetSprite(stag);
                Text lbl_17 = lbl_1.GetComponent<Text>();
                lbl_17.text = stagCount + " / 1";
                // Slot 2 is hidden again because quest 6 has only a single goal.
                panel_2.alpha = 0;
                panel_specialQuest.alpha = 0;

                qdimage_1.sprite = references.GetSprite(stag);
                Text qdlbl_17 = qdlbl_1.GetComponent<Text>();
                qdlbl_17.text = "Kill a stag";
                qdpanel_2.alpha = 0;
                qdpanel_specialQuest.alpha = 0;

                break;

            case 7:

                // Quest 7 pairs the wildcat sprite (key "cat") with wildCatCount in slot 1 and the
                // hare sprite (key "rabbit") with hareCount in slot 2.
                panel_2.alpha = 1; panel_specialQuest.alpha = 0;

                
                image_1.sprite=references.GetSprite(wildcat);    //wildCatCount
                Text lbl_18 = lbl_1.GetComponent<Text>();
                lbl_18.text = wildCatCount + " / 1";

                Text lbl_28 = lbl_2.GetComponent<Text>();
                lbl_28.text = hareCount + " / 1";
                image_2.sprite = references.GetSprite(hare);

                qdpanel_2.alpha = 1; qdpanel_specialQuest.alpha = 0;
                qdimage_1.sprite = references.GetSprite(wildcat);    //wildCatCount
                Text qdlbl_18 = qdlbl_1.GetComponent<Text>();
                qdlbl_18.text = "Fight with wild cat";

                Text qdlbl_28 = qdlbl_2.GetComponent<Text>();
                qdlbl_28.text = "Kill a rabit";
                qdimage_2.sprite = references.GetSprite(hare);

                break;

            case 8:


                
                image_1.sprite=references.GetSprite(snake);
                Text lbl_19 = lbl_1.GetComponent<Text>();
                // The snake goal is counted in anacondaCount; no field is named snakeCount.
                lbl_19.text = anacondaCount + " / 1";
                panel_2.alpha = 1;

                image_2.sprite=references.GetSprite(sheep);
                Text lbl_29 = lbl_2.GetComponent<Text>();
                lbl_29.text = sheepCount + " / 1";

                qdimage_1.sprite = references.GetSprite(snake);    //anacondaCount
                Text qdlbl_19 = qdlbl_1.GetComponent<Text>();
                qdlbl_19.text = "Hunt a snake";
                qdpanel_2.alpha = 1;

                qdimage_2.sprite = references.GetSprite(sheep);
                Text qdlbl_29 = qdlbl_2.GetComponent<Text>();
                qdlbl_29.text = "Kill a sheep";
                
                break;

            case 9:

                //set big images using
                
                image_1.sprite=references.GetSprite(deer);     //carrionCount
                Text lbl_110 = lbl_1.GetComponent<Text>();
                lbl_110.text = carrionCount + " / 1";
                panel_specialQuest.alpha = 1;
                lbl_specialQuest.GetComponent<Text>().text = "Dodge and eat\ncarrion from Lion/Bear";
                // Slot 2 is hidden because this quest has only the carrion goal.
                panel_2.alpha = 0;

                qdimage_1.sprite = references.GetSprite(deer);     //carrionCount
                Text qdlbl_110 = qdlbl_1.GetComponent<Text>();
                qdlbl_110.text = "Snatch dead deer from Lion/Bear";
                qdpanel_specialQuest.alpha = 1;
                qdlbl_specialQuest.GetComponent<Text>().text = "Dodge and eat \n carrion from Lion/Bear";
                qdpanel_2.alpha = 0;

                break;

            case 10:

                //set big images using
                
                image_1.sprite=references.GetSprite(stag);
                Text lbl_111 = lbl_1.GetComponent<Text>();
                lbl_111.text = stagCount + " / 1";
                // Quest 10 turns slot 2 back on, with goat as its second goal.
                panel_2.alpha = 1;

                Text lbl_211 = lbl_2.GetComponent<Text>();
                lbl_211.text = goatCount + " / 1";
                image_2.sprite = references.GetSprite(goat);
                panel_specialQuest.alpha = 0;

                qdimage_1.sprite = references.GetSprite(stag);
                Text qdlbl_111 = qdlbl_1.GetComponent<Text>();
                qdlbl_111.text = "Fight with stag";
                qdpanel_2.alpha = 1;

                Text qdlbl_211 = qdlbl_2.GetComponent<Text>();
                qdlbl_211.text = "Kill a goat";
                qdimage_2.sprite = references.GetSprite(goat);
                qdpanel_specialQuest.alpha = 0;

                break;

            case 11:

                //set big images using
                
                image_1.sprite=references.GetSprite(wolf);
                Text lbl_112 = lbl_1.GetComponent<Text>();
                lbl_112.text = wolfCount + " / 1";
                panel_specialQuest.alpha = 1;
                lbl_specialQuest.GetComponent<Text>().text = "Find cage and rescue wolf";
                // Slot 2 is hidden here as well, although quest 10 had shown it.
                panel_2.alpha = 0;

                qdimage_1.sprite = references.GetSprite(wolf);
                Text qdlbl_112 = qdlbl_1.GetComponent<Text>();
                qdlbl_112.text = "Rescue your partner";
                qdpanel_specialQuest.alpha = 1;
                qdlbl_specialQuest.GetComponent<Text>().text = "Find cage and rescue wolf";
                qdpanel_2.alpha = 0;

                break;

            case 12:

                //set big images using
                
                panel_specialQuest.alpha = 0; panel_1.alpha = 1;
                image_1.sprite=references.GetSprite(lioness);
                Text lbl_113 = lbl_1.GetComponent<Text>();
                lbl_113.text = lionessCount + " / 1";

                qdpanel_specialQuest.alpha = 0;
                qdpanel_1.alpha = 1;
                qdimage_1.sprite = references.GetSprite(lioness);
                Text qdlbl_113 = qdlbl_1.GetComponent<Text>();
                qdlbl_113.text = "Fight and kill lioness in 3 rounds";

                break;

            case 13:

                panel_1.alpha = 1;
                //set big images using
                
                image_1.sprite=references.GetSprite(bear);
                Text lbl_114 = lbl_1.GetComponent<Text>();
                lbl_114.text = bearCount + " / 1";
                // Slot 2 returns here with wolf as the second target.
                panel_2.alpha = 1;

                image_2.sprite=references.GetSprite(wolf);
                Text lbl_214 = lbl_2.GetComponent<Text>();
                lbl_214.text = wolfCount + " / 1";

                qdpanel_1.alpha = 1;
                qdimage_1.sprite = references.GetSprite(bear);
                Text qdlbl_114 = qdlbl_1.GetComponent<Text>();
                qdlbl_114.text = "Fight and kill bear in 3 rounds";
                qdpanel_2.alpha = 1;

                qdimage_2.sprite = references.GetSprite(wolf);
                Text qdlbl_214 = qdlbl_2.GetComponent<Text>();
                qdlbl_214.text = "Hunt a wolf";

                break;

            case 14:

                //set big images using
                
                image_1.sprite=references.GetSprite(deer);     //carrionCount
                Text lbl_115 = lbl_1.GetComponent<Text>();
                lbl_115.text = carrionCount + " / 1";

                panel_specialQuest.alpha = 1;
                lbl_specialQuest.GetComponent<Text>().text = "Dodge and eat \n carrion from Lion/Bear";
                panel_2.alpha = 0;

                qdimage_1.sprite = references.GetSprite(deer);     //carrionCount
                Text qdlbl_115 = qdlbl_1.GetComponent<Text>();
                qdlbl_115.text = "Snatch dead deer from Lion/Bear";
                qdpanel_specialQuest.alpha = 1;
                qdlbl_specialQuest.GetComponent<Text>().text = "Dodge and eat \n carrion from Lion/Bear";
                qdpanel_2.alpha = 0;

                break;

            case 15:

                panel_specialQuest.alpha = 0;
                panel_1.alpha = 1;
                //set big images using
                

                image_1.sprite=references.GetSprite(buffalo);
                Text lbl_116 = lbl_1.GetComponent<Text>();
                lbl_116.text = buffaloCount + " / 1";
                panel_2.alpha = 1;

                image_2.sprite=references.GetSprite(lioness);
                Text lbl_216 = lbl_2.GetComponent<Text>();
                lbl_216.text = lionessCount + " / 1";

                qdpanel_specialQuest.alpha = 0;
                qdpanel_1.alpha = 1;
                qdimage_1.sprite = references.GetSprite(buffalo);
                Text qdlbl_116 = qdlbl_1.GetComponent<Text>();
                qdlbl_116.text = "Kill a buffalo in 3 rounds";
                qdpanel_2.alpha = 1;

                qdimage_2.sprite = references.GetSprite(lioness);
                Text qdlbl_216 = qdlbl_2.GetComponent<Text>();
                qdlbl_216.text = "Kill a lioness in 3 rounds";

                break;

            case 16:

                panel_1.alpha = 1;
                //set big images using
                
                image_1.sprite=references.GetSprite(rhino);
                Text lbl_117 = lbl_1.GetComponent<Text>();
                lbl_117.text = rhinoCount + " / 1";
                // Quest 16 has a single goal, so slot 2 is hidden.
                panel_2.alpha = 0;

                qdpanel_1.alpha = 1;
                qdimage_1.sprite = references.GetSprite(rhino);
                Text qdlbl_117 = qdlbl_1.GetComponent<Text>();
                qdlbl_117.text = "Fight and kill rhino in 3 rounds";
                qdpanel_2.alpha = 0;

                break;

            case 17:

                panel_1.alpha = 1;
                //set big images using
                
                image_1.sprite=references.GetSprite(elephant);
                Text lbl_118 = lbl_1.GetComponent<Text>();
                lbl_118.text = elephantCount + " / 1";

                qdpanel_1.alpha = 1;
                qdimage_1.sprite = references.GetSprite(elephant);
                Text qdlbl_118 = qdlbl_1.GetComponent<Text>();
                qdlbl_118.text = "Fight and kill elephant in 3 rounds";

                break;

            case 18:

                panel_1.alpha = 1;
                //set big images using
                
                image_1.sprite=references.GetSprite(lion);
                Text lbl_119 = lbl_1.GetComponent<Text>();
                lbl_119.text = lionCount + " / 1";
                panel_2.alpha = 1;

                image_2.sprite=references.GetSprite(zebra);
                Text lbl_219 = lbl_2.GetComponent<Text>();
                lbl_219.text = zebraCount + " / 1";
                // Quest 18 is the first case that shows slot 3.
                panel_3.alpha = 1;

                image_3.sprite=references.GetSprite(stag);
                Text lbl_319 = lbl_3.GetComponent<Text>();
                // The stag target here is 2, so after one kill the label reads "1 / 2".
                lbl_319.text = stagCount + " / 2";

                qdpanel_1.alpha = 1;
                qdimage_1.sprite = references.GetSprite(lion);
                Text qdlbl_119 = qdlbl_1.GetComponent<Text>();
                qdlbl_119.text = "Fight 3 rounds with lion";
                qdpanel_2.alpha = 1;

                qdimage_2.sprite = references.GetSprite(zebra);
                Text qdlbl_219 = qdlbl_2.GetComponent<Text>();
                qdlbl_219.text = "Hunt and kill zebra";
                qdpanel_3.alpha = 1;

                qdimage_3.sprite = references.GetSprite(stag);
                Text qdlbl_319 = qdlbl_3.GetComponent<Text>();
                qdlbl_319.text = "Kill two stags";

                break;

            case 19:

                panel_1.alpha = 1;
                //set big images using
                
                image_1.sprite=references.GetSprite(rhino);
                Text lbl_120 = lbl_1.GetComponent<Text>();
                lbl_120.text = rhinoCount + " / 1";
                panel_2.alpha = 1;

                image_2.sprite=references.GetSprite(elephant);
                Text lbl_220 = lbl_2.GetComponent<Text>();
                lbl_220.text = elephantCount + " / 1";
                panel_3.alpha = 1;

                image_3.sprite=references.GetSprite(buffalo);
                Text lbl_320 = lbl_3.GetComponent<Text>();
                // The buffalo target is 2, matching the "Hunt two buffalos" detail text.
                lbl_320.text = buffaloCount + " / 2";

                qdpanel_1.alpha = 1;
                qdimage_1.sprite = references.GetSprite(rhino);
                Text qdlbl_120 = qdlbl_1.GetComponent<Text>();
                qdlbl_120.text = "Fight with rhino";
                qdpanel_2.alpha = 1;

                qdimage_2.sprite = references.GetSprite(elephant);
                Text qdlbl_220 = qdlbl_2.GetComponent<Text>();
                qdlbl_220.text = "Kill an elephant";
                qdpanel_3.alpha = 1;

                qdimage_3.sprite = references.GetSprite(buffalo);
                Text qdlbl_320 = qdlbl_3.GetComponent<Text>();
                qdlbl_320.text = "Hunt two buffalos";

                break;
        }
        // Every call ends by reopening the detail popup, including when currentQuest matched no
        // case.
        ShowDescriptionPanel();
    }

    void ShowDescriptionPanel()
    {
        // Setting "goHide" back to false is what shows the popup again after an earlier hide.
        questDetail.GetComponent<Animator>().SetBool("goHide", false);
        // A hide still pending from an earlier call is dropped, so the popup stays five seconds.
        CancelInvoke("HideDescriptionPanel");
        Invoke("HideDescriptionPanel", 5.0f);
    }
    void HideDescriptionPanel()
    {
        questDetail.GetComponent<Animator>().SetBool("goHide", true);
    }

    /// <summary>
    /// Calls made while a blink is already running change nothing, so the five-second stop is not
    /// pushed back.
    /// </summary>
    public void BlinkQuestPanel()
    {
        if (!isBlink)
        {
            isBlink = true;
        }
    }

    /// <summary>
    /// Refreshes the quest number and reward from currentQuest as it stands at the time of the
    /// call, so it must run after currentQuest has moved to the new quest. It also zeroes every
    /// count and clears Constants.isDiggingDone. It does not call setUIComponents, so the slot
    /// labels keep their old "count / target" text until that method runs.
    /// </summary>
    public void setCountsToDefaults()
    {
        //set Detail panel first
        //set reward label component
        int reward = 10 * (ExperienceManager.currentQuest + 1);
        // Same reward formula as in Start: for example, currentQuest 0 gives 10 XP and 25 coins.
        lbl_reward.GetComponent<Text>().text = "Reward:  " + reward + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)) + " coins";
        qdlbl_reward.GetComponent<Text>().text = "Reward:  " + reward + " XP " + "\nCoins:  " + (25 + (25 * ExperienceManager.currentQuest)) + " coins";

        int quest = ExperienceManager.currentQuest + 1;
        //set quest number here
        lbl_questNumber.GetComponent<Text>().text = "Quest: " + quest + " / " + Constants.totalQuests;
        qdlbl_questNumber.GetComponent<Text>().text = "Quest: " + quest + " / " + Constants.totalQuests;

        ratCount = 0;
        hareCount = 0;
        anacondaCount = 0;
        wildCatCount = 0;
        foxCount = 0;
        deerCount = 0;
        wolfCount = 0;
        stagCount = 0;
        sheepCount = 0;
        goatCount = 0;
        lionCount = 0;
        bearCount = 0;
        zebraCount = 0;
        buffaloCount = 0;
        carrionCount = 0;
        beehiveCount = 0;
        lionessCount = 0;
        rhinoCount = 0;
        elephantCount = 0;
        Constants.isDiggingDone = false;
        Invoke("ResetText", 5.0f);
    }

    void ResetText()
    {
    }
}
