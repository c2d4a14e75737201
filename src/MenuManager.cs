/*
 * Shows the start menu by activating the object the scene assigns.
 */
using UnityEngine;

public class MenuManager : SingeltonBase<MenuManager>
{
    public GameObject startMenu;

    public void StartMenu()
    {
        startMenu.SetActive(true);
    }
}
