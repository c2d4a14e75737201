using UnityEngine;

/// <summary>
/// Instance is the scene's own T, looked up on each use, so nothing outlives the scene.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance
    {
        get { return FindObjectOfType<T>(); }
    }
}
