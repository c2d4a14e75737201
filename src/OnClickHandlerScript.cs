using UnityEngine;

public class OnClickHandlerScript : MonoBehaviour
{
    /// <summary>
    /// The SubMenusListener is created with new rather than taken from a scene object; every click
    /// is forwarded to it.
    /// </summary>
    SubMenusListener sml = new SubMenusListener();
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick(GameObject obj)
    {
        sml.myOnClick(obj);
    }
}
