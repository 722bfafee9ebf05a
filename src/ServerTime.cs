using UnityEngine;


/// <summary>
/// Simple GUI that displays the time offset between local and server time as well as a button to re-fetch the time offset.
/// </summary>
public class ServerTime : MonoBehaviour
{
    private void OnGUI()
    {
        GUILayout.BeginArea(new Rect(Screen.width / 2 - 100, 0, 200, 30));

        // Millisecond counters, so a positive value means server time is ahead of this machine's
        // tick count.
        GUILayout.Label(string.Format("Time Offset: {0}", PhotonNetwork.networkingPeer.ServerTimeInMilliSeconds - System.Environment.TickCount));
        if (GUILayout.Button("fetch"))
        {
            PhotonNetwork.FetchServerTimestamp();
        }

        GUILayout.EndArea();
    }
}
