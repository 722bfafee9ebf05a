using UnityEngine;


/// <summary>
/// Applies DontDestroyOnLoad to the gameobject it's attached to.
/// </summary>
public class TestDontDestroyOnLoad : MonoBehaviour
{
    private void Awake()
    {
        // Keeps this object alive when a new scene is loaded.
        DontDestroyOnLoad(this.gameObject);
    }
	
}
