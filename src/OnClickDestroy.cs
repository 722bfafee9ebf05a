using UnityEngine;

/// <summary>
/// Use this component to destroy a GameObject on click/touch.
///
/// If PhotonNetwork.Instantiate was used to create the object (recommended), it must
/// be destroyed with PhotonNetwork.Destroy(), too.
///
/// In special cases you can instead set DestroyByRpc. An example is ManualPhotonViewAllocator.
/// When using this option, we don't use PhotonNetwork.Destroy() but PhotonView.RPC().
/// For this to work, PhotonView.viewID must be set correctly (PhotonNetwork.Instantiate
/// does that, too).
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class OnClickDestroy : Photon.MonoBehaviour
{
    private void OnClick()
    {
        if (!DestroyByRpc)
        {
            PhotonNetwork.Destroy(gameObject);
        }
        else
        {
            // AllBuffered also delivers the RPC to players who join later, so they remove the
            // object too.
            this.photonView.RPC("DestroyRpc", PhotonTargets.AllBuffered);
        }
    }

    public bool DestroyByRpc;
    
    [RPC]
    public void DestroyRpc()
    {
        // This runs on every client, and each one frees the view ID locally because
        // PhotonNetwork.Destroy is not used on this path.
        Destroy(this.gameObject);
        PhotonNetwork.UnAllocateViewID(this.photonView.viewID);
    }
}
