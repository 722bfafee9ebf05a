using UnityEngine;

/// <summary>
/// The room's chat on the "Network" object. AssetBundleSample turns it off while the map loads
/// and on again; nothing else of it is used.
/// </summary>
public class MultiplayerChat : MonoBehaviour
{
}
