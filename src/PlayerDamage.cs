/*
 * Tracks a networked player's health, turns incoming damage into hits, death handling, kill and
 * team scoring, and weapon pickups left on the ground, using Photon RPCs and player and room
 * custom properties. Every client holds a copy of each player; the owning copy (photonView.isMine)
 * runs the local feedback, equips weapons and respawns, while the other copies get trigger hit
 * boxes and draw the hit marker. Damage goes from TotalDamage to the DoDamage RPC on all clients,
 * and each client then plays its own part of the death sequence. Weapon state passes through
 * PlayerPrefs strings of "True"/"False", read in Awake and Update and cleared on death or team
 * swap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerDamage : Photon.MonoBehaviour
{
	
	/// <summary>
	/// The fields from here to the inventory region are shared by the lifecycle methods, the RPCs
	/// and OnGUI. Most of them are filled from PlayerPrefs or Photon properties and are not set in
	/// the Inspector.
	/// </summary>
	CharacterController cc; 
	public bool MapLoading;
	public GameObject SpectCamera;
	public string killer;
	public GUISkin guiSKin;
	public GameObject ragdoll;
	public Texture2D bloodyScreen;
	public Texture2D hitMarkTexture;
	public string gameMode;
	GameObject testZ;
	/// <summary>
	/// Pairs one collider with the largest damage a hit on it can deal. On copies this client does
	/// not own, Awake puts a HitBox on each collider and passes it this value.
	/// </summary>
	[System.Serializable]
	public class HitBoxes
	{
		public Collider box;
		public float damage;
	
		public HitBoxes(Collider box1, float damage1)
		{
			box = box1;
			damage = damage1;
		}
	}
	
	/// <summary>
	/// Filled in the Inspector. Awake empties it on the owning copy, so for the owner the
	/// enable/disable loops in Cameras go over nothing.
	/// </summary>
	public List<HitBoxes> hitBoxes = new List<HitBoxes>();

	public Transform lookTarget;
	/// <summary>
	/// Health for this copy. It starts at hp in Awake, DoDamage lowers it and AddHPRemote raises
	/// it. Each client keeps its own value, and they stay in step only because every change arrives
	/// as an RPC sent to all.
	/// </summary>
	[HideInInspector]
	public float currentHp;
	
	private Quaternion camRot;
	private Quaternion camDefaultRotation;
    /// <summary>
    /// Starting health, copied into currentHp in Awake. Changing it after Awake has no effect on
    /// the current life.
    /// </summary>
    public float hp = 100;
	/// <summary>
	/// Alpha of the hit marker drawn on copies this client does not own. TotalDamage sets it to 2
	/// and Update lets it fall back toward 0.
	/// </summary>
	float fadeValue = 0;
	/// <summary>
	/// Alpha of the full-screen blood overlay on the owning copy. DoDamage sets it to 2 on every
	/// client, but only the owner draws it.
	/// </summary>
	float fadeValueB = 0;
	
	/// <summary>
	/// When true, TotalDamage returns at once, so no DoDamage RPC goes out and neither the hit
	/// marker nor health changes.
	/// </summary>
	[HideInInspector]
	public bool disableDamage = false;
	/// <summary>
	/// Set to true at the end of the death branch in DoDamage. After that, DoDamage returns early
	/// on this client, so the kill credit and drops happen at most once per copy.
	/// </summary>
	bool weKilled = false;
	/// <summary>
	/// Gates Death(). Death only acts while this is true and clears it afterwards, so the effect
	/// runs once until something sets it again.
	/// </summary>
	public bool oneTimeDeath; 
	
	#region stats
	public static string user = string.Empty;
	public static string name = string.Empty;
	/// <summary>
	/// Static, so every PlayerDamage in the scene shares it. In ROCKET mode it flips between
	/// "false" and "true" on each credited kill, which means only every second kill adds to the
	/// count (see DoDamage).
	/// </summary>
	private static string countRocketKill = "false";
	string playerName;
	string playerRocket;
	string EnableRemoteCamera;
	public bool rocket1;
	public bool rocket2;
	/// <summary>
	/// Calls Cameras right away and then every 0.5 seconds for as long as the object lives, so
	/// spectator cameras and hit boxes follow the local player's team.
	/// </summary>
	void Start ()
	{
		
		InvokeRepeating("Cameras", 0f, 0.5f);
		
		kills = PlayerPrefs.GetString("kills");
		
	}
	
	/// <summary>
	/// Runs before Start. It needs PhotonNetwork.room and an object tagged "Network" carrying a
	/// RoomMultiplayerMenu. Both lookups throw if they are missing.
	/// </summary>
	void Awake () {
		
		// Loadout flags chosen before the match. weaponsActive compares them with the exact
		// strings "True"/"False", and an unset key reads as an empty string.
		Knife_Prefs = PlayerPrefs.GetString("Knife_Prefs");
		Cleaver_Prefs = PlayerPrefs.GetString("Cleaver_Prefs");
		
		AK47_Prefs = PlayerPrefs.GetString("AK47_Prefs");
		AKS74U_Prefs = PlayerPrefs.GetString("AKS74U_Prefs");
		ArmselStriker_Prefs = PlayerPrefs.GetString("ArmselStriker_Prefs");
		AWM_Prefs = PlayerPrefs.GetString("AWM_Prefs");
		BenelliM4_Prefs = PlayerPrefs.GetString("BenelliM4_Prefs");
		BerettaM9_Prefs = PlayerPrefs.GetString("BerettaM9_Prefs");
		ColtSSP_Prefs = PlayerPrefs.GetString("ColtSSP_Prefs");
		CPW_Prefs = PlayerPrefs.GetString("CPW_Prefs");
		DesertEagle_Prefs = PlayerPrefs.GetString("DesertEagle_Prefs");
		Famas_Prefs = PlayerPrefs.GetString("Famas_Prefs");
		FragGrenade_Prefs = PlayerPrefs.GetString("FragGrenade_Prefs");
		M16_Prefs = PlayerPrefs.GetString("M16_Prefs");
		M24_Prefs = PlayerPrefs.GetString("M24_Prefs");
		M34Grenade_Prefs = PlayerPrefs.GetString("M34Grenade_Prefs");
		M60_Prefs = PlayerPrefs.GetString("M60_Prefs");
		M79_Prefs = PlayerPrefs.GetString("M79_Prefs");
		M84Grenade_Prefs = PlayerPrefs.GetString("M84Grenade_Prefs");
		M90_Prefs = PlayerPrefs.GetString("M90_Prefs");
		M110SASS_Prefs = PlayerPrefs.GetString("M110SASS_Prefs");
		M249_Prefs = PlayerPrefs.GetString("M249_Prefs");
		M1911_Prefs = PlayerPrefs.GetString("M1911_Prefs");
		Magnum357_Prefs = PlayerPrefs.GetString("Magnum357_Prefs");
		MG4_Prefs = PlayerPrefs.GetString("MG4_Prefs");
		MG36_Prefs = PlayerPrefs.GetString("MG36_Prefs");
		Minimi_Prefs = PlayerPrefs.GetString("Minimi_Prefs");
		MP5_Prefs = PlayerPrefs.GetString("MP5_Prefs");
		MP7_Prefs = PlayerPrefs.GetString("MP7_Prefs");
		P90_Prefs = PlayerPrefs.GetString("P90_Prefs");
		PKMachinegun_Prefs = PlayerPrefs.GetString("PKMachinegun_Prefs");
		QBZ95_Prefs = PlayerPrefs.GetString("QBZ95_Prefs");
		Remington51_Prefs = PlayerPrefs.GetString("Remington51_Prefs");
		RPG7_Prefs = PlayerPrefs.GetString("RPG7_Prefs");
		SA80_Prefs = PlayerPrefs.GetString("SA80_Prefs");
		Saiga12_Prefs = PlayerPrefs.GetString("Saiga12_Prefs");
		Sawedoff_Prefs = PlayerPrefs.GetString("Sawedoff_Prefs");
		SmokeGrenade_Prefs = PlayerPrefs.GetString("SmokeGrenade_Prefs");
		SPAS12_Prefs = PlayerPrefs.GetString("SPAS12_Prefs");
		SteyrAUG_Prefs = PlayerPrefs.GetString("SteyrAUG_Prefs");
		SVDDragunov_Prefs = PlayerPrefs.GetString("SVDDragunov_Prefs");
		UMP45_Prefs = PlayerPrefs.GetString("UMP45_Prefs");
		XM8_Prefs = PlayerPrefs.GetString("XM8_Prefs");
		
		// playerName is what the kill-saving code checks. An empty name or "Guest" skips writing
		// the "kills" pref.
		name1 = PlayerPrefs.GetString("Player1 Name");
		playerName = name1;
		
		// Used later for team names (team_1, team_2) and for the room camera turned on after a
		// death in CLASSIC or ZOMBIE.
		rmm = GameObject.FindWithTag("Network").GetComponent<RoomMultiplayerMenu>();
		
		// The mode string decides the branches across the class: "ROCKET", "SNIPER", "BOMB",
		// "CLASSIC" and "ZOMBIE" are compared exactly, and any other value takes the default
		// paths.
		gameMode = (string)PhotonNetwork.room.customProperties["GameMode"];
	if(!photonView.isMine) {
				
			for (int i = 0; i < remoteObjectsToEnable.Count; i++)
			{
				
			}
		}
		else {
			 		
			// The owner has no use for these objects on its own avatar, so they are destroyed.
			// Later SetActive calls on this list run over destroyed entries.
			for (int i = 0; i < remoteObjectsToEnable.Count; i++)
			{
				
				Destroy(remoteObjectsToEnable[i]);
			}
		}
		
		// Health has to be set before any damage RPC arrives, and Awake runs before the object can
		// receive one.
		currentHp = hp;
		
		
		
		// Only copies of other players get trigger hit boxes. Each HitBox gets its damage cap and
		// a reference back here, so a hit on this client can be routed to this copy.
		if(!photonView.isMine)
		{
			for(int i = 0; i < hitBoxes.Count; i ++)
			{
				hitBoxes[i].box.gameObject.AddComponent<HitBox>();
				hitBoxes[i].box.gameObject.GetComponent<HitBox>().maxDamage = hitBoxes[i].damage;
				hitBoxes[i].box.gameObject.GetComponent<HitBox>().playerDamage = this;
				hitBoxes[i].box.enabled = true;
				hitBoxes[i].box.isTrigger = true;
			}
		}
		else
		{
			// Stores the camera's rest rotation. doCameraShake returns camRot to it, and Update
			// eases the camera toward camRot every frame.
			camDefaultRotation = Camera.main.transform.localRotation;
			camRot = camDefaultRotation;
		
			// Removes the owner's own hit colliders so the local player's shots never register on
			// its own body. The list is then cleared so the other loops skip it.
			for(int i = 0; i < hitBoxes.Count; i ++)
			{
				Destroy(hitBoxes[i].box.collider);
			}
			hitBoxes.Clear();
		}
		// Stored under "gameMode" so other scripts on this machine can read the current mode
		// without going through the room.
		PlayerPrefs.SetString("gameMode", gameMode);
		// BOMB mode needs an object tagged "BombGameMode" with a BombTrigger. If none exists this
		// line throws.
		if(gameMode == "BOMB") {
			
			bt = GameObject.FindWithTag("BombGameMode").GetComponent<BombTrigger>();
		}
		else {
			
		}
		
	// The equip sequence runs as a coroutine because it waits 0.3 s between weapons. Only the
	// owner does anything inside it.
	StartCoroutine(weaponsActive());
		
	}
	
	/// <summary>
	/// Lists set in the Inspector. The enable/disable helpers and Awake go over
	/// remoteObjectsToEnable. remoteObjectsToDisable is only looped over in
	/// remoteObjectsToEnableFunction, with an empty body.
	/// </summary>
	public List<GameObject> remoteObjectsToDisable;
	public List<GameObject> remoteObjectsToEnable;
	
	string rocketValue;
	string kills;
	string LoadingRoom;
	private GameObject droppedPickup;

	/// <summary>
	/// Per-frame work for the owner only: refresh the carried-weapon flags, fade the overlays, and
	/// ease the camera back from a shake.
	/// </summary>
	void Update () {
		
		if(photonView.isMine) {
			
			
		// Reads every weapon's "_In" flag again each frame. DoDamage uses these cached fields to
		// choose which pickups to drop, so on death it sees the values from the last Update, even
		// after it has written "False" to the prefs.
		AK47_In = PlayerPrefs.GetString("AK47_In");
		AKS74U_In = PlayerPrefs.GetString("AKS74U_In");
		ArmselStriker_In = PlayerPrefs.GetString("ArmselStriker_In");
		AWM_In = PlayerPrefs.GetString("AWM_In");
		BenelliM4_In = PlayerPrefs.GetString("BenelliM4_In");
		BerettaM9_In = PlayerPrefs.GetString("BerettaM9_In");
		ColtSSP_In = PlayerPrefs.GetString("ColtSSP_In");
		CPW_In = PlayerPrefs.GetString("CPW_In");
		DesertEagle_In = PlayerPrefs.GetString("DesertEagle_In");
		Famas_In = PlayerPrefs.GetString("Famas_In");
		FragGrenade_In = PlayerPrefs.GetString("FragGrenade_In");
		M16_In = PlayerPrefs.GetString("M16_In");
		M24_In = PlayerPrefs.GetString("M24_In");
		M34Grenade_In = PlayerPrefs.GetString("M34Grenade_In");
		M60_In = PlayerPrefs.GetString("M60_In");
		M79_In = PlayerPrefs.GetString("M79_In");
		M84Grenade_In = PlayerPrefs.GetString("M84Grenade_In");
		M90_In = PlayerPrefs.GetString("M90_In");
		M110SASS_In = PlayerPrefs.GetString("M110SASS_In");
		M249_In = PlayerPrefs.GetString("M249_In");
		M1911_In = PlayerPrefs.GetString("M1911_In");
		Magnum357_In = PlayerPrefs.GetString("Magnum357_In");
		MG4_In = PlayerPrefs.GetString("MG4_In");
		MG36_In = PlayerPrefs.GetString("MG36_In");
		Minimi_In = PlayerPrefs.GetString("Minimi_In");
		MP5_In = PlayerPrefs.GetString("MP5_In");
		MP7_In = PlayerPrefs.GetString("MP7_In");
		P90_In = PlayerPrefs.GetString("P90_In");
		PKMachinegun_In = PlayerPrefs.GetString("PKMachinegun_In");
		QBZ95_In = PlayerPrefs.GetString("QBZ95_In");
		Remington51_In = PlayerPrefs.GetString("Remington51_In");
		RPG7_In = PlayerPrefs.GetString("RPG7_In");
		SA80_In = PlayerPrefs.GetString("SA80_In");
		Saiga12_In = PlayerPrefs.GetString("Saiga12_In");
		Sawedoff_In = PlayerPrefs.GetString("Sawedoff_In");
		SmokeGrenade_In = PlayerPrefs.GetString("SmokeGrenade_In");
		SPAS12_In = PlayerPrefs.GetString("SPAS12_In");
		SteyrAUG_In = PlayerPrefs.GetString("SteyrAUG_In");
		SVDDragunov_In = PlayerPrefs.GetString("SVDDragunov_In");
		UMP45_In = PlayerPrefs.GetString("UMP45_In");
		XM8_In = PlayerPrefs.GetString("XM8_In");
		
		}
		if(!photonView.isMine) {
			
		}
		
		
		if (Input.GetKeyDown (KeyCode.K)) {
		}

		if(photonView.isMine) {
		
		// The zombie state comes from PlayerPrefs each frame. The ZOMBIE death branch in DoDamage
		// reads playerZombie, and OnGUI also passes it through a TextField.
		playerZombie = PlayerPrefs.GetString("Player1 playerZombie");
		
		Zombie1 = playerZombie;
			
		// Exponential decay toward 0. At 60 fps the factor is about 0.033, so a value of 2 falls
		// below 1 after about 20 frames and to roughly 0.26 after one second.
		fadeValue = Mathf.Lerp(fadeValue,0,Time.deltaTime * 2);
		fadeValueB = Mathf.Lerp(fadeValueB,0,Time.deltaTime * 2);
		
			// Slerp at Time.deltaTime * 15 closes about a quarter of the gap per frame at 60 fps,
			// so the 0.1 s shake offset eases in and back out smoothly.
			if(Camera.main)
				{
					Camera.main.transform.localRotation = Quaternion.Slerp(Camera.main.transform.localRotation, camRot, Time.deltaTime * 15);
				}
		}
	}
string name1;
	string zombieValues;
	string playerZombie;
	string Zombie1;
	#endregion
#region other
	RoomMultiplayerMenu rmm;
	PlayerNetworkController pnc;
	BombTrigger bt;
	/// <summary>
	/// Deactivates every object in remoteObjectsToEnable in both branches. Only for other players'
	/// copies does it also retag the GameObject as "Remote".
	/// </summary>
	public void remoteObjectsToDisableFunction() {
		if(!photonView.isMine) {
			
			for (int i = 0; i < remoteObjectsToEnable.Count; i++)
			{
				remoteObjectsToEnable[i].SetActive(false);
			}
			gameObject.tag = "Remote";
		}
		else {
			for (int i = 0; i < remoteObjectsToEnable.Count; i++)
			{
				remoteObjectsToEnable[i].SetActive(false);
				
			}
		}
		
	}
	
	/// <summary>
	/// Shows the per-copy objects again on other players' copies and logs which branch ran. On the
	/// owner, the loop over remoteObjectsToDisable has an empty body.
	/// </summary>
	public void remoteObjectsToEnableFunction() {
		if(!photonView.isMine) 
		{
			for (int i = 0; i < remoteObjectsToEnable.Count; i++)
			{
				remoteObjectsToEnable[i].SetActive(true);
			}
			Debug.Log("Remote");
		}
		else {
			for (int i = 0; i < remoteObjectsToDisable.Count; i++)
			{
			}
			Debug.Log("Mine");
		}
	}
	
	/// <summary>
	/// Entry point for dealing damage to this player on the client that detects the hit. It sets
	/// the hit-marker alpha locally and sends the amount to every client together with the local
	/// PhotonPlayer, so each receiver knows who fired.
	/// </summary>
	public void TotalDamage(float damage)
	{
		if(disableDamage)
			return;
	
		fadeValue = 2;
		// PhotonTargets.All runs DoDamage on the sender too, so the shooter's copy loses health at
		// the same time as everyone else's.
		photonView.RPC("DoDamage", PhotonTargets.All, damage, PhotonNetwork.player);
	}
	
	/// <summary>
	/// Runs on every client for this player. The player argument is the sender of TotalDamage. The
	/// owner handles pickups, respawn and deaths, and the shooter's client handles kill and team
	/// score.
	/// </summary>
	[RPC]
	void DoDamage(float damage, PhotonPlayer player)
	{
		// Once this copy has died on this client, later hits are ignored, so the death branch
		// cannot run twice even if several RPCs arrive together.
		if(weKilled)
			return;
		
		// Shakes only the owner's camera, and only while health is still positive before this hit.
		// The coroutine is stopped first so shakes restart instead of stacking.
		if(currentHp > 0 && photonView.isMine)
		{
			StopCoroutine("doCameraShake");
			StartCoroutine("doCameraShake");
		}
		
		fadeValueB = 2;
		
		// Example: at 100 HP, hits of 40, 40 and 30 leave 60, 20 and -10. The third takes the
		// death branch.
		currentHp -= damage;

		// The death sequence. Every client hides the body and spawns a local ragdoll, the owner
		// drops pickups and respawns or spectates, and the shooter's client credits the kill.
		if(currentHp <= 0)
		{
		// Clears every carried-weapon flag in the owner's prefs so the next life starts empty. The
		// drop loop below still uses the field values cached by Update.
		if(photonView.isMine) {
		PlayerPrefs.SetString("ColtSSP_In" , "False");
		PlayerPrefs.SetString("Remington51_In" , "False");
		PlayerPrefs.SetString("M1911_In" , "False");
		PlayerPrefs.SetString("BerettaM9_In" , "False");
		PlayerPrefs.SetString("DesertEagle_In" , "False");
		PlayerPrefs.SetString("Magnum357_In" , "False");
		PlayerPrefs.SetString("M110SASS_In" , "False");
		PlayerPrefs.SetString("SVDDragunov_In" , "False");
		PlayerPrefs.SetString("AWM_In" , "False");
		PlayerPrefs.SetString("M90_In" , "False");
		PlayerPrefs.SetString("M24_In" , "False");
		PlayerPrefs.SetString("M79_In" , "False");
		PlayerPrefs.SetString("RPG7_In" , "False");
		PlayerPrefs.SetString("Sawedoff_In" , "False");
		PlayerPrefs.SetString("SPAS12_In" , "False");
		PlayerPrefs.SetString("BenelliM4_In" , "False");
		PlayerPrefs.SetString("P90_In" , "False");
		PlayerPrefs.SetString("UMP45_In" , "False");
		PlayerPrefs.SetString("MP5_In" , "False");
		PlayerPrefs.SetString("MP7_In" , "False");
		PlayerPrefs.SetString("CPW_In" , "False");
		PlayerPrefs.SetString("SA80_In" , "False");
		PlayerPrefs.SetString("PKMachinegun_In" , "False");
		PlayerPrefs.SetString("M249_In" , "False");
		PlayerPrefs.SetString("MG4_In" , "False");
		PlayerPrefs.SetString("Minimi_In" , "False");
		PlayerPrefs.SetString("M60_In" , "False");
		PlayerPrefs.SetString("ArmselStriker_In" , "False");
		PlayerPrefs.SetString("Saiga12_In" , "False");
		PlayerPrefs.SetString("XM8_In" , "False");
		PlayerPrefs.SetString("MG36_In" , "False");
		PlayerPrefs.SetString("SteyrAUG_In" , "False");
		PlayerPrefs.SetString("Famas_In" , "False");
		PlayerPrefs.SetString("M16_In" , "False");
		PlayerPrefs.SetString("QBZ95_In" , "False");
		PlayerPrefs.SetString("AK47_In" , "False");
		PlayerPrefs.SetString("AKS74U_In" , "False");
		PlayerPrefs.SetString("M84Grenade_In" , "False");
		PlayerPrefs.SetString("M34Grenade_In" , "False");
		PlayerPrefs.SetString("FragGrenade_In" , "False");
		PlayerPrefs.SetString("SmokeGrenade_In" , "False");
		}
		
			// Hides every direct child, the visible body and weapons, on each client. The ragdoll
			// below stands in for them.
			for(int i = 0; i < transform.childCount; i ++)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
			   
            // A plain Instantiate, so each client spawns its own unsynced ragdoll. Its script gets
            // clearCamera or RespawnAfter messages below.
            GameObject deathEffect = Instantiate(ragdoll, transform.position, transform.rotation) as GameObject;
			
			
			if(photonView.isMine)
			{
				
				
			     	// For each weapon flagged "True", spawns a networked pickup at the player's
			     	// position. PhotonNetwork.Instantiate looks the prefab up by name, so the
			     	// Original_Pickup object's name has to match a Resources prefab. droppedPickup
			     	// keeps only the last one spawned.
			     	if( AK47_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_AK47.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( AKS74U_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_AKS74U.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( ArmselStriker_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_ArmselStriker.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( AWM_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_AWM.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( BenelliM4_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_BenelliM4.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( BerettaM9_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_BerettaM9.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( ColtSSP_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_ColtSSP.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( CPW_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_CPW.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( DesertEagle_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_DesertEagle.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( Famas_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_Famas.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( FragGrenade_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_FragGrenade.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M16_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M16.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M24_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M24.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M34Grenade_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M34Grenade.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M60_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M60.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M79_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M79.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M84Grenade_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M84Grenade.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M90_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M90.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M110SASS_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M110SASS.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M249_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M249.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( M1911_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_M1911.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( Magnum357_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_Magnum357.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( MG4_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_MG4.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( MG36_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_MG36.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( Minimi_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_Minimi.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( MP5_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_MP5.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( MP7_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_MP7.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( P90_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_P90.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( PKMachinegun_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_PKMachinegun.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( QBZ95_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_QBZ95.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( Remington51_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_Remington51.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( RPG7_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_RPG7.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( SA80_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_SA80.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( Saiga12_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_Saiga12.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( Sawedoff_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_Sawedoff.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( SmokeGrenade_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_SmokeGrenade.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( SPAS12_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_SPAS12.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( SteyrAUG_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_SteyrAUG.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( SVDDragunov_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_SVDDragunov.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( UMP45_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_UMP45.name, gameObject.transform.position, gameObject.transform.rotation, 0);
			} 
			     		if( XM8_In == "True") {
				     droppedPickup = PhotonNetwork.Instantiate(Original_Pickup_XM8.name, gameObject.transform.position, gameObject.transform.rotation, 0);
					     }
			     	
				   }
			
			// Other clients' copies, including the shooter's. The ragdoll drops its camera here
			// because only the owner's ragdoll handles respawn.
			if(!photonView.isMine)
			{
				deathEffect.SendMessage("clearCamera");
				
				
				// True only on the client that sent the killing TotalDamage, so exactly one client
				// credits the kill.
				if(PhotonNetwork.player == player) {
					
					
					GameObject.FindWithTag("Network").SendMessage("AddKillNotification", gameObject.name, SendMessageOptions.DontRequireReceiver);
					
					// The "Kills" custom property must already be set as an int, or this cast
					// throws.
					int kills1 = (int)PhotonNetwork.player.customProperties["Kills"];
					
					// In ROCKET mode a kill adds 1 only while countRocketKill is "true". Starting
					// from "false" with a named player: the first kill adds 0 and sets "true", the
					// second adds 1 and sets "false", and so on.
					if(gameMode == "ROCKET") {
						
						
						if(countRocketKill == "true") {
						kills1 += 1;
						}
						
					}
					else {
						
						kills1 += 1;
					}
					
					// Writes back the updated value. Sending only the changed key leaves the
					// player's other properties as they are.
					Hashtable propsKills = new Hashtable();
					propsKills.Add("Kills", kills1);
					PhotonNetwork.player.SetCustomProperties(propsKills);
					
					
					
					if((string)PhotonNetwork.player.customProperties["TeamName"] == "Spectators") 
					{
						
					}
					else {
						
						// Guests and unnamed players still get the network Kills property but
						// never write the "kills" pref. In ROCKET mode this also means
						// countRocketKill never flips for them.
						if(playerName == string.Empty || playerName == "Guest")	
						{
							
						}
						else {
					// The toggle below is what alternates the ROCKET credit. It is static, so
					// kills by this client on any player advance the same counter.
					if(gameMode == "ROCKET") {
						
						
						if(countRocketKill == "true") {
						
							

						Debug.Log ("Kill count");
						
						kills = PlayerPrefs.GetString("kills");
						PlayerPrefs.SetString("kills", kills1.ToString());
						
						kills = PlayerPrefs.GetString("kills");
						
						Debug.Log (PlayerPrefs.GetString("kills"));
						
						
						
						countRocketKill = "false";
						
						}
						else {
						
						countRocketKill ="true";
						}
						
					}
					else {
						
					kills = PlayerPrefs.GetString("kills");
						PlayerPrefs.SetString("kills", kills1.ToString());
						
						kills = PlayerPrefs.GetString("kills");
						
						Debug.Log (PlayerPrefs.GetString("kills"));
					}
					
						}
					}
					
					
				
						
					// Adds one point to the shooter's team score unless the mode is BOMB. It reads
					// the room property, adds 1 and writes it back.
					int roomScore = 0;
				
					// Compares the shooter's "TeamName" property with the menu's team names. A
					// player on neither team, such as a spectator, adds nothing.
					if((string)PhotonNetwork.player.customProperties["TeamName"] == rmm.team_1.teamName) {
						if(gameMode != "BOMB") {
					roomScore = (int)PhotonNetwork.room.customProperties["Team1Score"];
					roomScore += 1;
					
					Hashtable propsTeam1 = new Hashtable();
					propsTeam1.Add("Team1Score", roomScore);
					PhotonNetwork.room.SetCustomProperties(propsTeam1);
						}
					}
					if((string)PhotonNetwork.player.customProperties["TeamName"] == rmm.team_2.teamName) {
						if(gameMode != "BOMB") {
					roomScore = (int)PhotonNetwork.room.customProperties["Team2Score"];
					roomScore += 1;
					
					Hashtable propsTeam2 = new Hashtable();
					propsTeam2.Add("Team2Score", roomScore);
					PhotonNetwork.room.SetCustomProperties(propsTeam2);
						}
					}
					
					
				}
			}
			else
			{
				
			
			// Owner's own death. In CLASSIC or ZOMBIE the player may become a spectator or change
			// side, and every other mode respawns.
			if(gameMode == "CLASSIC" || gameMode == "ZOMBIE") {
				
				if(gameMode == "CLASSIC") {
				Hashtable propsTeam = new Hashtable();
					propsTeam.Add("TeamName", "Spectators");
					PhotonNetwork.player.SetCustomProperties(propsTeam);
				
				}
				// ZOMBIE: an infected player or a team_1 player becomes a spectator. A team_2
				// player joins team_1 as infected and respawns through RespawnAfterZombie. The two
				// checks run one after the other and both read the current TeamName.
				if(gameMode == "ZOMBIE") {
						
					if(playerZombie == "Infected" || (string)PhotonNetwork.player.customProperties["TeamName"] == rmm.team_1.teamName)
						{
							playerZombie = "None";
							
					Hashtable propsTeam = new Hashtable();
					propsTeam.Add("TeamName", "Spectators");
					PhotonNetwork.player.SetCustomProperties(propsTeam);
					
						}
					
						
							
					// Reads TeamName again after the assignment above may have been requested, so
					// what this sees depends on when Photon updates the local property table.
					if((string)PhotonNetwork.player.customProperties["TeamName"] == rmm.team_2.teamName) {
						
						playerZombie = "Infected";
						
					Hashtable propsTeam = new Hashtable();
					propsTeam.Add("TeamName", rmm.team_1.teamName);
					PhotonNetwork.player.SetCustomProperties(propsTeam);
					
					deathEffect.SendMessage("RespawnAfterZombie");
						
						
					}
					
				}
			}
			else {
				// Modes other than CLASSIC and ZOMBIE always respawn through the ragdoll's
				// RespawnAfter.
				deathEffect.SendMessage("RespawnAfter");
			}
				
			// Spectating players need a camera once their avatar is gone, so the room camera is
			// turned on.
			if(gameMode == "CLASSIC" || gameMode == "ZOMBIE") {
					rmm.roomCamera.SetActive(true);
				}
				
				// Every owner death adds one to "Deaths". Like "Kills", it must already hold an
				// int.
				int deaths = (int)PhotonNetwork.player.customProperties["Deaths"];
				
					deaths += 1;
					
					Hashtable propsDeaths = new Hashtable();
					propsDeaths.Add("Deaths", deaths);
					PhotonNetwork.player.SetCustomProperties(propsDeaths);
				
				// Removes this player for everyone. The lines after the if block still run on this
				// client and set the death flags.
				PhotonNetwork.Destroy(gameObject);
			}
			
            // Runs on every client, so health is clamped to 0 and weKilled blocks any further
            // damage RPCs for this copy.
            currentHp = 0;
			weKilled = true;
			
		}
	}
	
	/// <summary>
	/// Waits delay seconds and then removes the player over the network. In BOMB mode the body is
	/// first moved 4 units up along its local up axis.
	/// </summary>
	IEnumerator DestroyPlayer(float delay) 
	{
		if(gameMode == "BOMB") {
			transform.Translate(Vector3.up*4);
		}
		
		yield return new WaitForSeconds(delay);
		PhotonNetwork.Destroy(gameObject);
	}
	
	 /// <summary>
	 /// Waits for the WWW request to finish, then appends either its body text or "ERROR: " plus
	 /// the error to message.
	 /// </summary>
	 IEnumerator addscoreFunc(WWW w) { 
     	yield return w;
		
      	if (w.error == null) {
      		message += w.text;
      	} else {
		      message += ("ERROR: " + w.error + "\n");
         	}
   			}
	
	
	/// <summary>
	/// Plays the body-hide and ragdoll part of a death on copies of other players, once per time
	/// oneTimeDeath is set. It sends no RPC and changes no properties. The PlayerPrefs it writes
	/// belong to this machine, the same keys the local Update reads.
	/// </summary>
	public void Death()
	{
		if(photonView.isMine)
		{
		}
		else
		{
			if(oneTimeDeath) {
			
			
			
			PlayerPrefs.SetString("ColtSSP_In" , "False");
		PlayerPrefs.SetString("Remington51_In" , "False");
		PlayerPrefs.SetString("M1911_In" , "False");
		PlayerPrefs.SetString("BerettaM9_In" , "False");
		PlayerPrefs.SetString("DesertEagle_In" , "False");
		PlayerPrefs.SetString("Magnum357_In" , "False");
		PlayerPrefs.SetString("M110SASS_In" , "False");
		PlayerPrefs.SetString("SVDDragunov_In" , "False");
		PlayerPrefs.SetString("AWM_In" , "False");
		PlayerPrefs.SetString("M90_In" , "False");
		PlayerPrefs.SetString("M24_In" , "False");
		PlayerPrefs.SetString("M79_In" , "False");
		PlayerPrefs.SetString("RPG7_In" , "False");
		PlayerPrefs.SetString("Sawedoff_In" , "False");
		PlayerPrefs.SetString("SPAS12_In" , "False");
		PlayerPrefs.SetString("BenelliM4_In" , "False");
		PlayerPrefs.SetString("P90_In" , "False");
		PlayerPrefs.SetString("UMP45_In" , "False");
		PlayerPrefs.SetString("MP5_In" , "False");
		PlayerPrefs.SetString("MP7_In" , "False");
		PlayerPrefs.SetString("CPW_In" , "False");
		PlayerPrefs.SetString("SA80_In" , "False");
		PlayerPrefs.SetString("PKMachinegun_In" , "False");
		PlayerPrefs.SetString("M249_In" , "False");
		PlayerPrefs.SetString("MG4_In" , "False");
		PlayerPrefs.SetString("Minimi_In" , "False");
		PlayerPrefs.SetString("M60_In" , "False");
		PlayerPrefs.SetString("ArmselStriker_In" , "False");
		PlayerPrefs.SetString("Saiga12_In" , "False");
		PlayerPrefs.SetString("XM8_In" , "False");
		PlayerPrefs.SetString("MG36_In" , "False");
		PlayerPrefs.SetString("SteyrAUG_In" , "False");
		PlayerPrefs.SetString("Famas_In" , "False");
		PlayerPrefs.SetString("M16_In" , "False");
		PlayerPrefs.SetString("QBZ95_In" , "False");
		PlayerPrefs.SetString("AK47_In" , "False");
		PlayerPrefs.SetString("AKS74U_In" , "False");
		PlayerPrefs.SetString("M84Grenade_In" , "False");
		PlayerPrefs.SetString("M34Grenade_In" , "False");
		PlayerPrefs.SetString("FragGrenade_In" , "False");
		PlayerPrefs.SetString("SmokeGrenade_In" , "False");
		
			for(int i = 0; i < transform.childCount; i ++)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
			   
            GameObject deathEffect = Instantiate(ragdoll, transform.position, transform.rotation) as GameObject;
			oneTimeDeath = false;
			}
		}
	}
	/// <summary>
	/// Adds one to Team2Score when the local player is on team_2, with the same read, add and write
	/// as the kill scoring. It does nothing for other teams.
	/// </summary>
	public void TerroristScore() {
		
						int roomScore = 0;
				
					if((string)PhotonNetwork.player.customProperties["TeamName"] == rmm.team_2.teamName) {
					roomScore = (int)PhotonNetwork.room.customProperties["Team2Score"];
					roomScore += 1;
					
					Hashtable propsTeam2 = new Hashtable();
					propsTeam2.Add("Team2Score", roomScore);
					PhotonNetwork.room.SetCustomProperties(propsTeam2);
					
					
				}
	
	}
	
	/// <summary>
	/// Heals through an RPC to all, so every copy adds the same amount. Each call adds 2 HP with no
	/// upper limit: three calls take 100 to 106.
	/// </summary>
	void AddHP () {
		photonView.RPC("AddHPRemote", PhotonTargets.All);
	}
	
	[RPC]
	void AddHPRemote () {
		currentHp += 2;
	}
	
	/// <summary>
	/// Credits one kill to the local player without a victim, then saves it to the "kills" pref
	/// unless the player is a guest or the mode is ROCKET.
	/// </summary>
	public void Add1Score() {
		
	
					int kills1 = (int)PhotonNetwork.player.customProperties["Kills"];
					kills1 += 1;
					
					Hashtable propsKills = new Hashtable();
					propsKills.Add("Kills", kills1);
					PhotonNetwork.player.SetCustomProperties(propsKills);
			
			
					if(playerName == string.Empty || playerName == "Guest")	
						{
							
						}
						else {
					if(gameMode == "ROCKET") {
						
					}
					else {
						
					kills = PlayerPrefs.GetString("kills");
						PlayerPrefs.SetString("kills", kills1.ToString());
						
						kills = PlayerPrefs.GetString("kills");
						Debug.Log (kills);
						}
						}
		}
	
	/// <summary>
	/// Starts a team swap for this player on every client. The owner respawns it and the others
	/// drop their ragdoll camera.
	/// </summary>
	void SwapTeams()
	{
		photonView.RPC("DoSwapTeams", PhotonTargets.All);
	}
	
	public void DisableCameras() {
		
		if(!photonView.isMine) {
			
			for (int i = 0; i < remoteObjectsToEnable.Count; i++)
			{
				remoteObjectsToEnable[i].SetActive(false);
			}
		}
		else {
			
		}
		}
	
	/// <summary>
	/// Called about every 0.5 s while the local player is spectating. Each call has a 20% chance
	/// (Random.value &gt; 0.8) to turn this copy's SpectCamera on while fewer than 2 objects carry
	/// the "SpectCamera" tag, so on average one comes on after about 5 calls, or 2.5 s.
	/// </summary>
	public void EnableCameras() {
		
	int spectCameras = GameObject.FindGameObjectsWithTag("SpectCamera").Length;
		if(Random.value > 0.8 && spectCameras < 2)
		{
			
			SpectCamera.SetActive(true);
			
		}
		else
		{
			
		}
		
		// A separate 5% chance per call to turn it off again, skipped when exactly one tagged
		// camera exists so the last one is kept.
		if(Random.value > 0.95)
		{
			if(spectCameras != 1) {
		SpectCamera.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Repeats every 0.5 s from Start. It does nothing while the "LoadingRoom" pref is "True".
	/// Otherwise it goes by the local player's team, not this object's owner, so every copy in the
	/// scene switches together.
	/// </summary>
	public void Cameras () {
		LoadingRoom = PlayerPrefs.GetString("LoadingRoom");
		if(LoadingRoom == "True") {
		}
		else {
		// As a spectator, this client's copies of other players show spectator cameras and have
		// hit boxes turned off, so the spectator cannot hit anyone. The "isRemote" pref records
		// the state for other scripts.
		if((string)PhotonNetwork.player.customProperties["TeamName"] == "Spectators") 
		{
			
			EnableCameras();
			
			PlayerPrefs.SetString("isRemote" , "True");
			
			for(int i = 0; i < hitBoxes.Count; i ++)
			{
				hitBoxes[i].box.enabled = false;
			} 
			Debug.Log("hitBoxes[i].box.enabled = false;");
		}
		else
		{

				DisableCameras();
			PlayerPrefs.SetString("isRemote" , "False");
			
			// Playing again: hit boxes come back on and the spectator cameras go off. On the owner
			// the list is empty, so only other copies are affected.
			for(int i = 0; i < hitBoxes.Count; i ++)
			{
				hitBoxes[i].box.enabled = true;
			}
			
		}
		
	}
	}
	
	public void MainCameraRoom() {
		if((string)PhotonNetwork.player.customProperties["TeamName"] == "Spectators") 
		{
			
		}
		else {
		}
	}
	
		/// <summary>
		/// RPC sent by SwapTeams. The owner clears its carried weapons, respawns through the
		/// ragdoll and removes the old avatar after 0.1 s. Other clients only spawn the ragdoll and
		/// tell it to drop its camera.
		/// </summary>
		[RPC]
	public void DoSwapTeams()
	{
		if(photonView.isMine) {
		PlayerPrefs.SetString("ColtSSP_In" , "False");
		PlayerPrefs.SetString("Remington51_In" , "False");
		PlayerPrefs.SetString("M1911_In" , "False");
		PlayerPrefs.SetString("BerettaM9_In" , "False");
		PlayerPrefs.SetString("DesertEagle_In" , "False");
		PlayerPrefs.SetString("Magnum357_In" , "False");
		PlayerPrefs.SetString("M110SASS_In" , "False");
		PlayerPrefs.SetString("SVDDragunov_In" , "False");
		PlayerPrefs.SetString("AWM_In" , "False");
		PlayerPrefs.SetString("M90_In" , "False");
		PlayerPrefs.SetString("M24_In" , "False");
		PlayerPrefs.SetString("M79_In" , "False");
		PlayerPrefs.SetString("RPG7_In" , "False");
		PlayerPrefs.SetString("Sawedoff_In" , "False");
		PlayerPrefs.SetString("SPAS12_In" , "False");
		PlayerPrefs.SetString("BenelliM4_In" , "False");
		PlayerPrefs.SetString("P90_In" , "False");
		PlayerPrefs.SetString("UMP45_In" , "False");
		PlayerPrefs.SetString("MP5_In" , "False");
		PlayerPrefs.SetString("MP7_In" , "False");
		PlayerPrefs.SetString("CPW_In" , "False");
		PlayerPrefs.SetString("SA80_In" , "False");
		PlayerPrefs.SetString("PKMachinegun_In" , "False");
		PlayerPrefs.SetString("M249_In" , "False");
		PlayerPrefs.SetString("MG4_In" , "False");
		PlayerPrefs.SetString("Minimi_In" , "False");
		PlayerPrefs.SetString("M60_In" , "False");
		PlayerPrefs.SetString("ArmselStriker_In" , "False");
		PlayerPrefs.SetString("Saiga12_In" , "False");
		PlayerPrefs.SetString("XM8_In" , "False");
		PlayerPrefs.SetString("MG36_In" , "False");
		PlayerPrefs.SetString("SteyrAUG_In" , "False");
		PlayerPrefs.SetString("Famas_In" , "False");
		PlayerPrefs.SetString("M16_In" , "False");
		PlayerPrefs.SetString("QBZ95_In" , "False");
		PlayerPrefs.SetString("AK47_In" , "False");
		PlayerPrefs.SetString("AKS74U_In" , "False");
		PlayerPrefs.SetString("M84Grenade_In" , "False");
		PlayerPrefs.SetString("M34Grenade_In" , "False");
		PlayerPrefs.SetString("FragGrenade_In" , "False");
		PlayerPrefs.SetString("SmokeGrenade_In" , "False");
		}
		// Every client spawns the local ragdoll here, before the owner and non-owner branches, as
		// in DoDamage.
		GameObject deathEffect = Instantiate(ragdoll, transform.position, transform.rotation) as GameObject;
			
			if(photonView.isMine)
			{
				deathEffect.SendMessage("RespawnAfter");
				StartCoroutine(DestroyPlayer(0.1f));
			}
			else
			{
				deathEffect.SendMessage("clearCamera");
				
			}
	}
	
	/// <summary>
	/// A local death with no RPC. Only the client that calls it spawns the ragdoll and acts. On the
	/// owner, CLASSIC and ZOMBIE send the player to spectate with one more death, other modes
	/// respawn, and both paths end in DestroyPlayer(0.1f).
	/// </summary>
	public void Kill() {
		GameObject deathEffect = Instantiate(ragdoll, transform.position, transform.rotation) as GameObject;
			
		if(photonView.isMine)
			{
				
				
				if(gameMode == "CLASSIC" || gameMode == "ZOMBIE") {
				
					Hashtable propsTeam = new Hashtable();
					propsTeam.Add("TeamName", "Spectators");
					PhotonNetwork.player.SetCustomProperties(propsTeam);
				
				rmm.roomCamera.SetActive(true);
				
				int deaths = (int)PhotonNetwork.player.customProperties["Deaths"];
				
					deaths += 1;
					
					Hashtable propsDeaths = new Hashtable();
					propsDeaths.Add("Deaths", deaths);
					PhotonNetwork.player.SetCustomProperties(propsDeaths);
					
					StartCoroutine(DestroyPlayer(0.1f));
					
					
				}
				else {
					deathEffect.SendMessage("RespawnAfter");
					
					StartCoroutine(DestroyPlayer(0.1f));
				}
			}
			else
			{
				deathEffect.SendMessage("clearCamera");
			}
			
		}
		
		
	/// <summary>
	/// OnGUI runs several times per frame, so everything here, including the HealthPrefs write,
	/// repeats on each GUI event.
	/// </summary>
	void OnGUI ()
	{
		// These fields sit at a zero-size rect far off screen, so nothing visible is drawn. Each
		// field's string is passed through GUI.TextField with an 18-character limit and stored
		// back.
		playerName = GUI.TextField(new Rect(8210f, 8210f, 0, 0), string.Empty + playerName, 18);
		playerRocket = GUI.TextField(new Rect(8210f, 8210f, 0, 0), string.Empty + playerRocket, 18);
		
		
		playerZombie = GUI.TextField(new Rect(8210f, 8210f, 0, 0), string.Empty + playerZombie, 18);
		
		
		
		// The owner sees the blood overlay, which fades with fadeValueB. Copies of other players
		// draw the hit marker, which fades with fadeValue.
		if(photonView.isMine)
		{
			GUI.skin = guiSKin;	
			GUI.color = new Color(1, 1, 1, 0.9f);
			
			GUI.depth = 10;
			// The overlay covers the whole screen. Its alpha follows the decay in Update from the
			// value 2 set by DoDamage.
			GUI.color = new Color(1, 1, 1, fadeValueB);
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), bloodyScreen, ScaleMode.StretchToFill);
			
			GUI.color = new Color(1, 1, 1, 0.8f);
			
			// Publishes current health as a whole number, for example 37.8 becomes 37, so other
			// scripts on this machine can show it.
			PlayerPrefs.SetInt("HealthPrefs", (int)currentHp);
		}
		else
		{
			// The hit marker shows only after TotalDamage on this client, so a shooter sees it for
			// the players they hit.
			GUI.color = new Color(1, 1, 1, fadeValue);
			// A 26×26 square centred on screen. With a 1920-pixel width it spans x 947 to 973
			// (integer division gives 960 - 13).
			GUI.DrawTexture(new Rect (Screen.width/2 -13, Screen.height/2 - 13, 26, 26), hitMarkTexture, ScaleMode.StretchToFill);
		}
	}
#endregion
#region inventory
	
	/// <summary>
	/// Networked prefabs dropped on death when the matching "_In" flag is "True". Only their names
	/// are used, passed to PhotonNetwork.Instantiate.
	/// </summary>
	public GameObject Original_Pickup_AK47;
	public GameObject Original_Pickup_AKS74U;
	public GameObject Original_Pickup_ArmselStriker;
	public GameObject Original_Pickup_AWM;
	public GameObject Original_Pickup_BenelliM4;
	public GameObject Original_Pickup_BerettaM9;
	public GameObject Original_Pickup_ColtSSP;
	public GameObject Original_Pickup_CPW;
	public GameObject Original_Pickup_DesertEagle;
	public GameObject Original_Pickup_Famas;
	public GameObject Original_Pickup_FragGrenade;
	public GameObject Original_Pickup_M16;
	public GameObject Original_Pickup_M24;
	public GameObject Original_Pickup_M34Grenade;
	public GameObject Original_Pickup_M60;
	public GameObject Original_Pickup_M79;
	public GameObject Original_Pickup_M84Grenade;
	public GameObject Original_Pickup_M90;
	public GameObject Original_Pickup_M110SASS;
	public GameObject Original_Pickup_M249;
	public GameObject Original_Pickup_M1911;
	public GameObject Original_Pickup_Magnum357;
	public GameObject Original_Pickup_MG4;
	public GameObject Original_Pickup_MG36;
	public GameObject Original_Pickup_Minimi;
	public GameObject Original_Pickup_MP5;
	public GameObject Original_Pickup_MP7;
	public GameObject Original_Pickup_P90;
	public GameObject Original_Pickup_PKMachinegun;
	public GameObject Original_Pickup_QBZ95;
	public GameObject Original_Pickup_Remington51;
	public GameObject Original_Pickup_RPG7;
	public GameObject Original_Pickup_SA80;
	public GameObject Original_Pickup_Saiga12;
	public GameObject Original_Pickup_Sawedoff;
	public GameObject Original_Pickup_SmokeGrenade;
	public GameObject Original_Pickup_SPAS12;
	public GameObject Original_Pickup_SteyrAUG;
	public GameObject Original_Pickup_SVDDragunov;
	public GameObject Original_Pickup_UMP45;
	public GameObject Original_Pickup_XM8;
	 public GameObject Pickup_Knife;
    public GameObject Pickup_Cleaver;
	
	/// <summary>
	/// Weapon objects on this player that weaponsActive switches on at spawn, based on mode and
	/// loadout prefs.
	/// </summary>
	public GameObject Pickup_AK47;
	public GameObject Pickup_AKS74U;
	public GameObject Pickup_ArmselStriker;
	public GameObject Pickup_AWM;
	public GameObject Pickup_BenelliM4;
	public GameObject Pickup_BerettaM9;
	public GameObject Pickup_ColtSSP;
	public GameObject Pickup_CPW;
	public GameObject Pickup_DesertEagle;
	public GameObject Pickup_Famas;
	public GameObject Pickup_FragGrenade;
	public GameObject Pickup_M16;
	public GameObject Pickup_M24;
	public GameObject Pickup_M34Grenade;
	public GameObject Pickup_M60;
	public GameObject Pickup_M79;
	public GameObject Pickup_M84Grenade;
	public GameObject Pickup_M90;
	public GameObject Pickup_M110SASS;
	public GameObject Pickup_M249;
	public GameObject Pickup_M1911;
	public GameObject Pickup_Magnum357;
	public GameObject Pickup_MG4;
	public GameObject Pickup_MG36;
	public GameObject Pickup_Minimi;
	public GameObject Pickup_MP5;
	public GameObject Pickup_MP7;
	public GameObject Pickup_P90;
	public GameObject Pickup_PKMachinegun;
	public GameObject Pickup_QBZ95;
	public GameObject Pickup_Remington51;
	public GameObject Pickup_RPG7;
	public GameObject Pickup_SA80;
	public GameObject Pickup_Saiga12;
	public GameObject Pickup_Sawedoff;
	public GameObject Pickup_SmokeGrenade;
	public GameObject Pickup_SPAS12;
	public GameObject Pickup_SteyrAUG;
	public GameObject Pickup_SVDDragunov;
	public GameObject Pickup_UMP45;
	public GameObject Pickup_XM8;
	
	/// <summary>
	/// Loadout flags read once in Awake. weaponsActive uses only these cached values, so pref
	/// changes after Awake do not affect this spawn.
	/// </summary>
	string Knife_Prefs;
	string Cleaver_Prefs;
	
	string AK47_Prefs;
	string AKS74U_Prefs;
	string ArmselStriker_Prefs;
	string AWM_Prefs;
	string BenelliM4_Prefs;
	string BerettaM9_Prefs;
	string ColtSSP_Prefs;
	string CPW_Prefs;
	string DesertEagle_Prefs;
	string Famas_Prefs;
	string FragGrenade_Prefs;
	string M16_Prefs;
	string M24_Prefs;
	string M34Grenade_Prefs;
	string M60_Prefs;
	string M79_Prefs;
	string M84Grenade_Prefs;
	string M90_Prefs;
	string M110SASS_Prefs;
	string M249_Prefs;
	string M1911_Prefs;
	string Magnum357_Prefs;
	string MG4_Prefs;
	string MG36_Prefs;
	string Minimi_Prefs;
	string MP5_Prefs;
	string MP7_Prefs;
	string P90_Prefs;
	string PKMachinegun_Prefs;
	string QBZ95_Prefs;
	string Remington51_Prefs;
	string RPG7_Prefs;
	string SA80_Prefs;
	string Saiga12_Prefs;
	string Sawedoff_Prefs;
	string SmokeGrenade_Prefs;
	string SPAS12_Prefs;
	string SteyrAUG_Prefs;
	string SVDDragunov_Prefs;
	string UMP45_Prefs;
	string XM8_Prefs;
	/// <summary>
	/// Carried-weapon flags that Update refreshes from PlayerPrefs each frame on the owner.
	/// DoDamage reads them when choosing which pickups to drop.
	/// </summary>
	string AK47_In ;
		string AKS74U_In ;
		string ArmselStriker_In ;
		string AWM_In;
		string BenelliM4_In;
		string BerettaM9_In ;
		string ColtSSP_In;
		string CPW_In;
		string DesertEagle_In;
		string Famas_In;
		string FragGrenade_In;
		string M16_In ;
		string M24_In ;
		string M34Grenade_In ;
		string M60_In ;
		string M79_In ;
		string M84Grenade_In;
		string M90_In ;
		string M110SASS_In;
		string M249_In ;
		string M1911_In ;
		string Magnum357_In;
		string MG4_In ;
		string MG36_In;
		string Minimi_In ;
		string MP5_In;
		string MP7_In;
		string P90_In;
		string PKMachinegun_In;
		string QBZ95_In;
		string Remington51_In;
		string RPG7_In;
		string SA80_In ;
		string Saiga12_In;
		string Sawedoff_In;
		string SmokeGrenade_In ;
		string SPAS12_In ;
		string SteyrAUG_In ;
		string SVDDragunov_In;
		string UMP45_In;
		string XM8_In;
	public GameObject tempGameObjectDisable;
	string tempGameObjectDisable_Prefs;
	
	/// <summary>
	/// Waits 1 s, reads "tempGameObjectDisable_Prefs", then after one more second sets
	/// tempGameObjectDisable active for "True" or inactive for "False". Any other value leaves it
	/// as it is.
	/// </summary>
	IEnumerator EnableGameObject() {
		yield return new WaitForSeconds(1);
		tempGameObjectDisable_Prefs = PlayerPrefs.GetString("tempGameObjectDisable_Prefs");
		
		Debug.Log(tempGameObjectDisable_Prefs);
		if(tempGameObjectDisable_Prefs == "True") {
			yield return new WaitForSeconds(1);
		tempGameObjectDisable.SetActive(true);
		}
		else if(tempGameObjectDisable_Prefs == "False")
		{
			yield return new WaitForSeconds(1);
		tempGameObjectDisable.SetActive(false);
		}
		
		
	}
	
	string rePass = string.Empty;
	string password = string.Empty;
	string message = string.Empty;

	/// <summary>
	/// Equips the owner's weapons one at a time, 0.3 s apart, after a first 0.3 s wait. It picks a
	/// fixed set for ROCKET and SNIPER and uses the loadout prefs otherwise, then resets the knife
	/// and cleaver prefs.
	/// </summary>
	IEnumerator weaponsActive() {
		float time = 0.3f;

		if(photonView.isMine)
		{
			yield return new WaitForSeconds(time);
			if(gameMode == "ROCKET") {
				
				// The integer overload returns 1 to 7 (8 is excluded), stored as a float. Values 1
				// to 6 pick the M79 and 7 picks the RPG7, odds of 6 in 7 and 1 in 7.
				float RandomRocket = Random.Range(1,8);
				
				Pickup_Knife.SetActive(true);
						yield return new WaitForSeconds(time);
				// ROCKET timing: 0.3 s start, then knife, launcher and grenade at 0.3 s each,
				// about 1.2 s in all.
				if(RandomRocket == 1 || RandomRocket == 2 || RandomRocket == 3 || RandomRocket == 4 || RandomRocket == 5 || RandomRocket == 6) {
				Pickup_M79.SetActive(true);
						yield return new WaitForSeconds(time);
				}
				else if(RandomRocket == 7) {
				Pickup_RPG7.SetActive(true);
						yield return new WaitForSeconds(time);
				}
				else {
					Pickup_M79.SetActive(true);
						yield return new WaitForSeconds(time);
				}
				
				Pickup_M34Grenade.SetActive(true);
				yield return new WaitForSeconds(time);
				
				
			}
		else if(gameMode == "SNIPER") {
				
				
				Pickup_Knife.SetActive(true);
						yield return new WaitForSeconds(time);
				Pickup_M110SASS.SetActive(true);
						yield return new WaitForSeconds(time);
				
			}else {
			// Default modes: each weapon is switched on only if its cached pref is exactly "True".
			if(Knife_Prefs == "True") {
				Pickup_Knife.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			
		if(Cleaver_Prefs == "True") {
				Pickup_Cleaver.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			// Only one sidearm is equipped. If ColtSSP_Prefs is exactly "False", the first of
			// Remington51, M1911, BerettaM9, DesertEagle and Magnum357 marked "True" is used. Any
			// other value, including an unset key, gives the Colt.
			if(ColtSSP_Prefs == "False") {
				if(Remington51_Prefs == "True") {
					PlayerPrefs.SetString("Remington51_Prefs" , "True");
			Pickup_Remington51.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			else if(M1911_Prefs == "True") {
				PlayerPrefs.SetString("M1911_Prefs" , "True");
			Pickup_M1911.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			else if(BerettaM9_Prefs == "True") {
				
				PlayerPrefs.SetString("BerettaM9_Prefs" , "True");
			Pickup_BerettaM9.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			else if(DesertEagle_Prefs == "True") {
				
				PlayerPrefs.SetString("DesertEagle_Prefs" , "True");
			Pickup_DesertEagle.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			else if(Magnum357_Prefs == "True") {
				
				PlayerPrefs.SetString("Magnum357_Prefs" , "True");
			Pickup_Magnum357.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			}
			else {
				// Writes "True" back so the Colt stays the saved sidearm when no other pistol was
				// picked.
				PlayerPrefs.SetString("ColtSSP_Prefs" , "True");
				Pickup_ColtSSP.SetActive(true);
						yield return new WaitForSeconds(time);

			}
			
			// Primary weapons and grenades are each checked on their own, so several can be
			// switched on in one spawn, each adding 0.3 s.
			if(XM8_Prefs == "True") {
				Pickup_XM8.SetActive(true);
					Debug.Log("XM8_Prefs");
						yield return new WaitForSeconds(time);
			}
			
			if(MG36_Prefs == "True") {
				Pickup_MG36.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(SteyrAUG_Prefs == "True") {
				Pickup_SteyrAUG.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(Famas_Prefs == "True") {
				Pickup_Famas.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(M16_Prefs == "True") {
				Pickup_M16.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(QBZ95_Prefs == "True") {
				Pickup_QBZ95.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(AK47_Prefs == "True") {
				Pickup_AK47.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(AKS74U_Prefs == "True") {
				Pickup_AKS74U.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(AKS74U_Prefs == "True") {
				Pickup_AKS74U.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(SA80_Prefs == "True") {
				Pickup_SA80.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(PKMachinegun_Prefs == "True") {
				Pickup_PKMachinegun.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(M249_Prefs == "True") {
				Pickup_M249.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(MG4_Prefs == "True") {
				Pickup_MG4.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(Minimi_Prefs == "True") {
				Pickup_Minimi.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(M60_Prefs == "True") {
				Pickup_M60.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(ArmselStriker_Prefs == "True") {
				Pickup_ArmselStriker.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(Saiga12_Prefs == "True") {
				Pickup_Saiga12.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(Sawedoff_Prefs == "True") {
				Pickup_Sawedoff.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(SPAS12_Prefs == "True") {
				Pickup_SPAS12.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(BenelliM4_Prefs == "True") {
				Pickup_BenelliM4.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(P90_Prefs == "True") {
				Pickup_P90.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(UMP45_Prefs == "True") {
				Pickup_UMP45.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(MP5_Prefs == "True") {
				Pickup_MP5.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(MP7_Prefs == "True") {
				Pickup_MP7.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(CPW_Prefs == "True") {
				Pickup_CPW.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(M110SASS_Prefs == "True") {
				Pickup_M110SASS.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(SVDDragunov_Prefs == "True") {
				Pickup_SVDDragunov.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(AWM_Prefs == "True") {
				Pickup_AWM.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(M90_Prefs == "True") {
				Pickup_M90.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(M249_Prefs == "True") {
				Pickup_M249.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			
			if(M84Grenade_Prefs == "True") {
				Pickup_M84Grenade.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(M34Grenade_Prefs == "True") {
				Pickup_M34Grenade.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(FragGrenade_Prefs == "True") {
				Pickup_FragGrenade.SetActive(true);
						yield return new WaitForSeconds(time);
			}
			
			if(SmokeGrenade_Prefs == "True") {
				Pickup_SmokeGrenade.SetActive(true);
						yield return new WaitForSeconds(time);
			}
		}
			
			 // Runs on the owner in every mode, after equipping, so the knife and cleaver have to
			 // be chosen again before the next spawn.
			 PlayerPrefs.SetString("Knife_Prefs" , "False");
			 PlayerPrefs.SetString("Cleaver_Prefs" , "False");
			
		}
	}
	
	/// <summary>
	/// A short camera jolt. It sets the target rotation to a random offset, and after 0.1 s the
	/// rest rotation, and the Slerp in Update eases toward each. DoDamage starts it by name so
	/// StopCoroutine with the same string can cancel a running one.
	/// </summary>
	IEnumerator doCameraShake()
	{
		// The integer overload gives whole degrees from -10 to 9 on pitch and yaw, with no roll,
		// applied to the camera's local rotation.
		camRot = Quaternion.Euler(Random.Range(-10,10), Random.Range(-10,10), 0);
		
		yield return new WaitForSeconds(0.1f); 
		
		camRot = camDefaultRotation;
	}
	#endregion

}
