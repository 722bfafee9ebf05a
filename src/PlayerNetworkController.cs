using UnityEngine;

/// <summary>
/// The network side of a player; PlayerDamage keeps a field of this type and uses nothing of it.
/// </summary>
public class PlayerNetworkController : MonoBehaviour
{
}
