/*
 * Spawns an explosion and removes the projectile on collision or after a timer. Start schedules
 * Kill2 after destroyDelay when that is positive, else after timeOut. A collision records its
 * contact normal as the explosion's up direction and calls Kill2 at once only when destroyDelay is
 * not positive. Kill2 stops any child particle emitter and detaches the children so they outlive
 * the projectile, then destroys each listed object.
 */
using System;
using UnityEngine;

[Serializable]
public class Projectile : MonoBehaviour
{
	public GameObject explosion;
	public float destroyDelay;
	public float timeOut = 3f;
	public GameObject[] objectsToDestroy;
	public ContactPoint contact;
	private Quaternion rotation;

	public virtual void Start()
	{
		if (destroyDelay > 0)
			Invoke("Kill2", destroyDelay);
		else
			Invoke("Kill2", timeOut);
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		contact = collision.contacts[0];
		rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		if (destroyDelay > 0)
			return;
		Kill2();
	}

	public virtual void Kill2()
	{
		Instantiate(explosion, transform.position, rotation);
		ParticleEmitter particleEmitter = (ParticleEmitter) GetComponentInChildren(typeof (ParticleEmitter));
		if (particleEmitter)
			particleEmitter.emit = false;
		transform.DetachChildren();
		Destroy(gameObject);
		if (objectsToDestroy.Length <= 0)
			return;
		for (int index = 0; index < objectsToDestroy.Length; ++index)
			Destroy(objectsToDestroy[index]);
	}

}
