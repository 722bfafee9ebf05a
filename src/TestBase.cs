using UnityEngine;


/// <summary>
/// Used to start a simple Photon game.
/// </summary>
public class TestBase : Photon.MonoBehaviour
{
    public bool AutoConnect;

    public int GuiSpace;

    private bool ConnectInUpdate = true;

    public virtual void Start()
    {
        PhotonNetwork.autoJoinLobby = false;    // we don't join the lobby. There is no need to join a lobby to get the list of rooms.
    }

    private void Update()
    {
        if (this.ConnectInUpdate && this.AutoConnect)
        {
            // Cleared before connecting so the connect happens once, not on every frame.
            this.ConnectInUpdate = false;
            PhotonNetwork.ConnectUsingSettings("1");
        }
    }
    
#region Photon Callbacks

    public virtual void OnConnectedToMaster()
    {
        PhotonNetwork.JoinRandomRoom();
    }

    public virtual void OnPhotonRandomJoinFailed()
    {
        // A null name lets the server pick one. The room is visible, open and limited to 4
        // players.
        PhotonNetwork.CreateRoom(null, true, true, 4);
    }

#endregion
}
