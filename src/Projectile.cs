using System;
using UnityEngine;

[Serializable]
public class Projectile : MonoBehaviour
{
	public GameObject explosion;
	public float destroyDelay;
	public float timeOut;
	public GameObject[] objectsToDestroy;
	public ContactPoint contact;
	private Quaternion rotation;

	public Projectile()
	{
		timeOut = 3f;
	}

	public virtual void Start()
	{
		// A positive destroyDelay acts as a fixed fuse and ignores collisions. Otherwise the
		// projectile explodes on first contact, or after timeOut (3 s by default) if nothing is
		// hit.
		if ((double) destroyDelay > 0.0)
			((MonoBehaviour) this).Invoke("Kill2", destroyDelay);
		else
			((MonoBehaviour) this).Invoke("Kill2", timeOut);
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
		this.contact = collision.contacts[0];
		// The explosion's up axis is aligned with the surface normal of the latest contact.
		this.rotation = Quaternion.FromToRotation(Vector3.up, this.contact.normal);
		if ((double) destroyDelay > 0.0)
			return;
		this.Kill2();
	}

	public virtual void Kill2()
	{
		UnityEngine.Object.Instantiate((UnityEngine.Object) explosion, ((Component) this).transform.position, this.rotation);
		ParticleEmitter particleEmitter = (ParticleEmitter) ((Component) this).GetComponentInChildren(typeof (ParticleEmitter));
		// Emission is stopped before detaching, so detached child particles fade out instead of
		// spawning more.
		if ((bool) (UnityEngine.Object) particleEmitter)
			particleEmitter.emit = false;
		((Component) this).transform.DetachChildren();
		UnityEngine.Object.Destroy(((Component) this).gameObject);
		if (objectsToDestroy.Length <= 0)
			return;
		for (int index = 0; index < objectsToDestroy.Length; ++index)
			UnityEngine.Object.Destroy(objectsToDestroy[index]);
	}

}
