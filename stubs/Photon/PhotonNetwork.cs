// Stand-in for Photon PUN 1.x (classic API): PhotonNetwork and an in-process server that this one client
// talks to. Operations are answered in the next frame; callbacks reach every MonoBehaviour by SendMessage,
// as PUN sends them, while the message queue runs. The server address and app id are kept, never dialled.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
/// PhotonNetwork keeps the client's state and the server's rooms in one set of statics. Each
/// operation checks the state and then queues its answer for the next frame. Tick runs after the
/// Update messages of each frame: it answers the operations that are due, then sends the queued
/// callbacks by SendMessage, once per GameObject. Unlike PUN, nothing crosses a network: RPCs,
/// instantiation and destruction reach only this client, and StandIn's reset clears all of it.
/// </summary>
public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public class ServerSettings
{
	public string ServerAddress = "app-eu.exitgamescloud.com";
	public string AppID = "";
}

public class NetworkingPeer
{
	internal int offset;
	/// <summary>The server's clock as this client estimates it from the last fetch.</summary>
	public int ServerTimeInMilliSeconds { get { return Environment.TickCount + offset; } }
}

public static class PhotonNetwork
{
	enum State { Disconnected, Connecting, ConnectedToMaster, JoinedLobby, Joined }
	const int MaxViewIds = 1000;

	public static ServerSettings PhotonServerSettings;
	public static NetworkingPeer networkingPeer;
	public static bool autoJoinLobby;
	public static bool isMessageQueueRunning;

	static State state;
	static PhotonPlayer local;
	static Room current;
	static int ping, nextViewId;
	static readonly HashSet<int> allocated = new HashSet<int>();
	static readonly List<GameObject> instantiated = new List<GameObject>();
	static readonly List<KeyValuePair<int, Action>> operations = new List<KeyValuePair<int, Action>>();
	static readonly List<KeyValuePair<string, object[]>> callbacks = new List<KeyValuePair<string, object[]>>();

	// ---- the server: its clock runs with the world's, from a start of its own ----
	static readonly List<Room> rooms = new List<Room>();
	static readonly int serverEpoch = new System.Random().Next(1000000, 100000000);
	static int ServerMillis { get { return serverEpoch + (int)(StandIn.Clock * 1000); } }

	static PhotonNetwork()
	{
		Reset();
		StandIn.AfterUpdate += Tick;
		StandIn.Resetting += Reset;
	}

	static void Reset()
	{
		PhotonServerSettings = new ServerSettings();
		networkingPeer = new NetworkingPeer();
		autoJoinLobby = true;
		isMessageQueueRunning = true;
		state = State.Disconnected;
		local = new PhotonPlayer(true, -1, "");
		current = null;
		ping = nextViewId = 0;
		allocated.Clear(); instantiated.Clear(); operations.Clear(); callbacks.Clear(); rooms.Clear();
	}

	// ---- the frame: operations due now are answered, then the callbacks go out if the queue runs ----
	static void Tick()
	{
		// Every message from the server carries its time, so the client's estimate follows it.
		if (connected) FetchServerTimestamp();
		foreach (KeyValuePair<int, Action> op in operations.ToArray())
			if (op.Key <= Time.frameCount) { operations.Remove(op); op.Value(); }
		while (isMessageQueueRunning && callbacks.Count > 0)
		{
			KeyValuePair<string, object[]> cb = callbacks[0];
			callbacks.RemoveAt(0);
			HashSet<GameObject> done = new HashSet<GameObject>();
			foreach (UnityEngine.MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)))
			{
				if (!done.Add(mb.gameObject)) continue;
				if (cb.Value.Length == 0) mb.gameObject.SendMessage(cb.Key, SendMessageOptions.DontRequireReceiver);
				else mb.gameObject.SendMessage(cb.Key, cb.Value[0], SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	static void Later(Action op) { operations.Add(new KeyValuePair<int, Action>(Time.frameCount + 1, op)); }
	static void Callback(string name, params object[] args) { callbacks.Add(new KeyValuePair<string, object[]>(name, args)); }

	static bool OnMaster(string what)
	{
		if (state == State.ConnectedToMaster || state == State.JoinedLobby) return true;
		Debug.LogError(what + " failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster.");
		return false;
	}

	// ---- connection ----
	public static bool connected { get { return state == State.ConnectedToMaster || state == State.JoinedLobby || state == State.Joined; } }
	/// <summary>
	/// This is a fixed count, one while connected and none otherwise, where PUN reports the app's
	/// player count across the server.
	/// </summary>
	public static int countOfPlayers { get { return connected ? 1 : 0; } }

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (state != State.Disconnected)
		{
			Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + state);
			return false;
		}
		state = State.Connecting;
		Later(() =>
		{
			if (state != State.Connecting) return;
			Debug.Log("[photon] connected to " + PhotonServerSettings.ServerAddress + ", app id " + PhotonServerSettings.AppID + ", version " + gameVersion + " (the in-process server)");
			FetchServerTimestamp();
			state = State.ConnectedToMaster;
			Callback("OnConnectedToPhoton");
			ToMaster();
		});
		return true;
	}

	static void ToMaster()
	{
		if (autoJoinLobby) { state = State.JoinedLobby; Callback("OnJoinedLobby"); }
		else Callback("OnConnectedToMaster");
	}

	public static void Disconnect()
	{
		if (state == State.Disconnected) return;
		if (state == State.Joined) LeaveServerRoom();
		state = State.Disconnected;
		Callback("OnDisconnectedFromPhoton");
	}

	public static void FetchServerTimestamp()
	{
		// The round trip measured here is only the time it takes to read the in-process server
		// clock, so GetPing stays near 0 ms, where PUN gives the network round-trip time.
		Stopwatch rtt = Stopwatch.StartNew();
		int server = ServerMillis;
		networkingPeer.offset = server - Environment.TickCount;
		ping = (int)rtt.ElapsedMilliseconds;
	}

	// A connected client hears the server's clock every frame, and that clock runs with the frames, not the machine's.
	public static double time { get { return (uint)(connected ? ServerMillis : networkingPeer.ServerTimeInMilliSeconds) / 1000.0; } }
	public static int GetPing() { return ping; }

	// ---- players ----
	public static PhotonPlayer player { get { return local; } }
	public static string playerName { get { return local.name; } set { local.name = value; } }
	public static PhotonPlayer[] playerList { get { return current == null ? new PhotonPlayer[0] : current.players.ToArray(); } }
	public static bool isMasterClient { get { return current != null && current.master == local; } }

	// ---- rooms ----
	public static Room room { get { return current; } }

	public static RoomInfo[] GetRoomList()
	{
		List<RoomInfo> list = new List<RoomInfo>();
		if (state == State.JoinedLobby) foreach (Room r in rooms) if (r.visible) list.Add(r.Listing());
		return list.ToArray();
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		return CreateRoom(roomName, isVisible, isOpen, maxPlayers, null, null);
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, System.Collections.Hashtable customRoomProperties, string[] propsToListInLobby)
	{
		if (!OnMaster("CreateRoom")) return false;
		Later(() =>
		{
			string name = roomName ?? Guid.NewGuid().ToString();
			if (rooms.Exists(r => r.name == name)) { Callback("OnPhotonCreateRoomFailed"); return; }
			Room created = new Room(name, isVisible, isOpen, maxPlayers, customRoomProperties, propsToListInLobby);
			rooms.Add(created);
			Enter(created);
			Callback("OnCreatedRoom");
			Callback("OnJoinedRoom");
		});
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		if (!OnMaster("JoinRoom")) return false;
		Later(() =>
		{
			Room r = rooms.Find(x => x.name == roomName);
			if (r == null || !CanEnter(r)) { Callback("OnPhotonJoinRoomFailed"); return; }
			Enter(r);
			Callback("OnJoinedRoom");
		});
		return true;
	}

	public static bool JoinRandomRoom()
	{
		if (!OnMaster("JoinRandomRoom")) return false;
		Later(() =>
		{
			Room r = rooms.Find(x => x.visible && CanEnter(x));
			if (r == null) { Callback("OnPhotonRandomJoinFailed"); return; }
			Enter(r);
			Callback("OnJoinedRoom");
		});
		return true;
	}

	static bool CanEnter(Room r) { return r.open && (r.maxPlayers == 0 || r.players.Count < r.maxPlayers); }

	static void Enter(Room r)
	{
		local.ID = r.nextActor++;
		r.players.Add(local);
		r.playerCount = r.players.Count;
		current = r;
		state = State.Joined;
	}

	// A room stays on the server when its last player leaves, so that this one client can find it again.
	static void LeaveServerRoom()
	{
		current.players.Remove(local);
		current.playerCount = current.players.Count;
		current = null;
		local.ID = -1;
		foreach (GameObject go in instantiated) if (go) UnityEngine.Object.Destroy(go);
		instantiated.Clear();
	}

	public static bool LeaveRoom()
	{
		if (state != State.Joined)
		{
			Debug.LogWarning("PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one. State: " + state);
			return false;
		}
		Later(() =>
		{
			if (state != State.Joined) return;
			LeaveServerRoom();
			state = State.ConnectedToMaster;
			Callback("OnLeftRoom");
			ToMaster();
		});
		return true;
	}

	// ---- network objects ----
	public static int AllocateViewID()
	{
		// The id is the owner's actor number times 1000 plus a counter: actor 2's fifth id is
		// 2005, and before a room is joined (ID -1) ids fall in the scene range. The counter only
		// climbs and is never checked against ids in use, where PUN searches the owner's 1..999
		// for a free one.
		int id = Math.Max(local.ID, 0) * MaxViewIds + ++nextViewId;
		allocated.Add(id);
		return id;
	}

	public static void UnAllocateViewID(int viewID)
	{
		if (!allocated.Remove(viewID)) Debug.LogError("Couldn't unallocate viewID " + viewID + " as it was not allocated");
	}

	/// <summary>
	/// group is ignored here, where PUN stores it as the views' interest group.
	/// </summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		if (state != State.Joined)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room. Current connectionStateDetailed: " + state);
			return null;
		}
		GameObject prefab = StandIn.Prefab(prefabName);
		if (prefab == null)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
			return null;
		}
		PhotonView[] views = (PhotonView[])prefab.GetComponentsInChildren(typeof(PhotonView), true);
		if (views.Length == 0)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Prefab must have a PhotonView component.");
			return null;
		}
		// As PUN does, the ids are set on the prefab for the copy's Awake to see, then taken back.
		int instantiationId = 0;
		foreach (PhotonView v in views)
		{
			v.viewID = AllocateViewID();
			if (instantiationId == 0) instantiationId = v.viewID;
			v.instantiationId = instantiationId;
			v.prefix = 0;
		}
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
		foreach (PhotonView v in views) { v.viewID = 0; v.instantiationId = 0; v.prefix = -1; }
		instantiated.Add(go);
		return go;
	}

	public static void Destroy(GameObject targetGo)
	{
		if (!connected)
		{
			Debug.LogError("Cannot send messages when not connected. Either connect to Photon OR use offline mode!");
			return;
		}
		PhotonView view = targetGo.GetComponent<PhotonView>();
		if (view == null) { Debug.LogError("Failed to 'network-remove' GameObject because has no PhotonView components: " + targetGo); return; }
		if (!view.isMine && !isMasterClient) { Debug.LogError("Failed to 'network-remove' GameObject. Client is neither owner nor masterClient taking over for owner who left: " + view); return; }
		if (view.instantiationId <= 0) { Debug.LogError("Failed to 'network-remove' GameObject because it is missing a valid InstantiationId on view: " + view + ". Not Destroying GameObject or PhotonViews!"); return; }
		foreach (PhotonView v in (PhotonView[])targetGo.GetComponentsInChildren(typeof(PhotonView), true)) allocated.Remove(v.viewID);
		instantiated.Remove(targetGo);
		UnityEngine.Object.Destroy(targetGo);
	}

	// Runs an RPC on this client when the targets include it; nobody else is connected to hear it.
	internal static void RPC(PhotonView view, string methodName, PhotonTargets target, object[] parameters)
	{
		if (!connected) { Debug.LogError("Cannot send messages when not connected. Either connect to Photon OR use offline mode!"); return; }
		if (current == null) { Debug.LogError("Cannot send RPCs in Lobby! RPC dropped."); return; }
		bool here = target == PhotonTargets.All || target == PhotonTargets.AllBuffered || (target == PhotonTargets.MasterClient && isMasterClient);
		if (here) view.Execute(methodName, parameters ?? new object[0]);
	}
}
