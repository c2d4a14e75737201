using UnityEngine;

/// <summary>
/// Opens a hidden sub-menu and closes a shown one, with the click sound.
/// </summary>
public class SubMenusListener
{
    public void myOnClick(GameObject obj)
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        obj.SetActive(!obj.activeSelf);
    }
}
