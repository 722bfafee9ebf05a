using UnityEngine;


/// <summary>
/// This demo allows you to spawn gameobjects based on manual instantation and RPCs.
/// You can use this approach to get instantiate a prefab without loading it from
/// a Resources folder.
/// 
/// Attention:
/// The PhotonView component should be on the same GameObject as this script!
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class ManualPhotonViewAllocator : MonoBehaviour
{
    public GameObject Prefab;

    // InputToEvent sends OnClick to the object clicked: a click on this object spawns the Prefab above that point.
    private void OnClick()
    {
        this.AllocateManualPhotonView();
    }

    /// <summary>
    /// Call this to manually instantiate the Prefab. Remotely, other clients are instructed
    /// via RPC to do the same.
    /// </summary>
    public void AllocateManualPhotonView()
    {
        PhotonView pv = this.gameObject.GetPhotonView();
        if (pv == null)
        {
            Debug.LogError("Can't do manual instantiation without PhotonView component.");
            return;
        }
        
        // allocate a viewID
        int manualViewId = PhotonNetwork.AllocateViewID();

        // call an RPC, sending the ViewID to the same GO on remote clients
        pv.RPC("InstantiateRpc", PhotonTargets.AllBuffered, new object[] { manualViewId } );
    }

    [RPC]
    public void InstantiateRpc(int viewID)
    {
        GameObject go = Instantiate(this.Prefab, InputToEvent.inputHitPos + new Vector3(0,5,0) , Quaternion.identity) as GameObject;
        PhotonView photonView = go.GetPhotonView();
        photonView.viewID = viewID;    // set the (manually) allocated viewID
        OnClickDestroy onclick = go.GetComponent<OnClickDestroy>();
        onclick.DestroyByRpc = true;  // use the RPC to destroy, not the transport level Destroy()
    }
}
