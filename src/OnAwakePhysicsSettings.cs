/*
 * Runs once in Awake. On objects whose PhotonView is not owned locally, it makes the Rigidbody
 * kinematic so local physics does not move them.
 */
using UnityEngine;

[RequireComponent(typeof(PhotonView))]
[RequireComponent(typeof(Rigidbody))]
public class OnAwakePhysicsSettings : Photon.MonoBehaviour
{
    void Awake()
    {
        if (!this.photonView.isMine)
        {
            Rigidbody rb = this.GetComponent<Rigidbody>();
            if (rb != null)
            {
                rb.isKinematic = true;
            }
        }
    }
}
