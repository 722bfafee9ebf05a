using UnityEngine;

/// <summary>
/// A hit box of another player's body: PlayerDamage puts it on each of his hit box colliders with
/// the most damage a hit there does and the PlayerDamage that takes it.
/// </summary>
public class HitBox : MonoBehaviour
{
	public float maxDamage;
	public PlayerDamage playerDamage;
}
