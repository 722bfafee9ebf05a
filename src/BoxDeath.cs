using UnityEngine;

/// <summary>
/// A box that kills; the room keeps a field of this type and uses nothing of it.
/// </summary>
public class BoxDeath : MonoBehaviour
{
}
