using UnityEngine;

/// <summary>
/// Sits on the object tagged "Referrer" and holds the sprites that the scene fills in.
/// </summary>
public class ReferenceScript : MonoBehaviour
{
    public Sprite[] sprites;

    public Sprite GetSprite(string name)
    {
        return System.Array.Find(sprites, sprite => sprite.name == name);
    }
}
