/*
 * Serves every store button, which it tells apart by GameObject name. Package buttons ask
 * GameManager to purchase a product id, the remove-ads and store buttons pass an empty id, and
 * Back destroys the StoreMenu object and returns to the previous game state. After every click the
 * coins label is refreshed from UserPrefs.totalCoins, and the remove-ads offer is hidden once
 * isIgnoreAds is set. Unlock handles a purchased id: the empty id turns off ads, and the coin ids
 * refresh the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMenuListener : MonoBehaviour {

	// Use this for initialization
	private GameObject coinsLabel;
	private GameObject PurchasePanel;
	void Start () {
		// The remove-ads offer is kept while it shows, as FindWithTag finds no hidden object; a button
		// whose Start runs after another has hidden it finds none. It is hidden when ads were already removed.
		PurchasePanel = GameObject.FindWithTag("sprite_PurchaseAddRemove");
		if(UserPrefs.isIgnoreAds)
			PurchasePanel?.SetActive(false);

        coinsLabel = GameObject.FindWithTag("lbl_CoinsStoreMenu");
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }

    public void BtnOnClick()
    {
        // The click sound plays first for every button, including names that match no branch.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        #region

        // Matching uses the exact GameObject name, so a renamed button only plays the sound and
        // refreshes the coins.
        if (this.name.Equals("btn_Package1"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.aws.coins2500");
        }
        else if (this.name.Equals("btn_Package2"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.aws.coins8000");
        }

        else if (this.name.Equals("btn_Package3"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.aws.coins11000");
        }

        else if (this.name.Equals("btn_Package4"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.aws.coins23500");
        }

        else if (this.name.Equals("btn_Package5"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.aws.coins40000");
        }
        else if (this.name.Equals("removAds"))
        {
            // Unlock maps the empty id to Removeads.
            SingeltonBase<GameManager>.Instance.PurchasePackage(string.Empty);
        }
        else if (this.name.Equals("btn_Store"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage(string.Empty);

        }
        else if (this.name.Equals("btn_Back"))
        {

            Destroy(GameObject.FindWithTag("StoreMenu"));
            Resources.UnloadUnusedAssets();
            // If the previous state was neither CRASHED nor TIMEOVER, that state is restored and
            // MenuManager reopens the start menu. Otherwise the state is restored without the
            // menu.
            if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.CRASHED && SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.TIMEOVER)
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                SingeltonBase<MenuManager>.Instance.StartMenu();
            }
            else
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());

        }
        #endregion
        // Destroy takes effect at the end of the frame, so this refresh still runs after Back.
        this.UpdateCoins();
    }
	/// <summary>
	/// Finds the label by tag on each call and writes UserPrefs.totalCoins to it.
	/// </summary>
	public void UpdateCoins(int coins)
	{
        GameObject.FindWithTag("lbl_CoinsStoreMenu").GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
        Debug.Log("enter in purchase updated ");
    }
	public void Removeads() {
		UserPrefs.isIgnoreAds = true;
	}
	/// <summary>
	/// Ids that match none of the branches below do nothing.
	/// </summary>
	public void Unlock(string package)
	{
        Debug.Log("enter in purchase "+ package);
        if (package == string.Empty)
        {
            Removeads();
        }
        else if (package == "com.brilaro.aws.coins2500")
        {
            Debug.Log("enter in purchase package 1 ");
            UpdateCoins(2500);
        }
        else if (package == "com.brilaro.aws.coins8000")
        {
            UpdateCoins(8000);
        }
        else if (package == "com.brilaro.aws.coins11000")
        {
            UpdateCoins(11000);
        }
        else if (package == "com.brilaro.aws.coins23500")
        {
            UpdateCoins(23500);
        }
    }
    /// <summary>
    /// Uses the coinsLabel and PurchasePanel cached in Start, so Start must have run first.
    /// </summary>
    public void UpdateCoins()
    {
        if (UserPrefs.isIgnoreAds)
            PurchasePanel?.SetActive(false);
        coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();

    }

}
