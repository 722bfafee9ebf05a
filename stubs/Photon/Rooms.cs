// Stand-in for Photon PUN 1.x: rooms, players and their custom properties.
using System.Collections.Generic;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	/// <summary>Photon's Hashtable: the indexer gives null for a missing key.</summary>
	public class Hashtable : System.Collections.Hashtable { }
}

public class RoomInfo
{
	public string name { get; internal set; }
	public int playerCount { get; internal set; }
	public int maxPlayers { get; internal set; }
	public ExitGames.Client.Photon.Hashtable customProperties { get; internal set; }
}

/// <summary>A room on the in-process server; the client that is in it sees the same object.</summary>
public class Room : RoomInfo
{
	internal bool visible, open;
	internal string[] lobbyProps;
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal int nextActor = 1;

	internal Room(string name, bool visible, bool open, int maxPlayers, System.Collections.Hashtable props, string[] lobbyProps)
	{
		this.name = name; this.visible = visible; this.open = open; this.maxPlayers = maxPlayers; this.lobbyProps = lobbyProps ?? new string[0];
		customProperties = new ExitGames.Client.Photon.Hashtable();
		Merge(customProperties, props);
	}

	internal PhotonPlayer master
	{
		get
		{
			PhotonPlayer m = null;
			foreach (PhotonPlayer p in players) if (m == null || p.ID < m.ID) m = p;
			return m;
		}
	}

	// What the lobby shows of the room: only the properties listed for the lobby.
	internal RoomInfo Listing()
	{
		RoomInfo info = new RoomInfo { name = name, playerCount = players.Count, maxPlayers = maxPlayers, customProperties = new ExitGames.Client.Photon.Hashtable() };
		foreach (string key in lobbyProps) if (customProperties.ContainsKey(key)) info.customProperties[key] = customProperties[key];
		return info;
	}

	public void SetCustomProperties(System.Collections.Hashtable propertiesToSet) { Merge(customProperties, propertiesToSet); }

	// A null value removes the key, as Photon does.
	internal static void Merge(System.Collections.Hashtable into, System.Collections.Hashtable props)
	{
		if (props == null) return;
		foreach (System.Collections.DictionaryEntry e in props)
			if (e.Value == null) into.Remove(e.Key); else into[e.Key] = e.Value;
	}
}

public class PhotonPlayer
{
	string nick;
	public int ID { get; internal set; }
	public readonly bool isLocal;
	public ExitGames.Client.Photon.Hashtable customProperties { get; private set; }

	internal PhotonPlayer(bool isLocal, int id, string name)
	{
		this.isLocal = isLocal; ID = id; nick = name;
		customProperties = new ExitGames.Client.Photon.Hashtable();
	}

	public string name
	{
		get { return nick; }
		set
		{
			if (!isLocal) { Debug.LogError("Error: Cannot change the name of a remote player!"); return; }
			nick = value;
		}
	}

	public void SetCustomProperties(System.Collections.Hashtable propertiesToSet) { Room.Merge(customProperties, propertiesToSet); }
}
