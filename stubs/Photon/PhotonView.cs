// Stand-in for Photon PUN 1.x: PhotonView, Photon.MonoBehaviour and the GetPhotonView extension.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Photon
{
	/// <summary>
	/// Gives a script its object's PhotonView. An RPC reaches only that GameObject on this client,
	/// where reflection runs each [RPC] method of that name whose parameters fit the arguments.
	/// </summary>
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public class PhotonView : Photon.MonoBehaviour
{
	public int ownerId;
	public int prefix = -1;
	public int instantiationId;
	[SerializeField] int viewIdField;

	/// <summary>The id; the thousands in it name the owner's actor number (0: a scene view).</summary>
	public int viewID { get { return viewIdField; } set { viewIdField = value; ownerId = value / 1000; } }
	public bool isSceneView { get { return ownerId == 0; } }
	public bool isMine { get { return ownerId == PhotonNetwork.player.ID || (isSceneView && PhotonNetwork.isMasterClient); } }

	public void RPC(string methodName, PhotonTargets target, params object[] parameters) { PhotonNetwork.RPC(this, methodName, target, parameters); }

	// Calls the [RPC] methods of that name on this object's scripts whose parameters fit.
	internal void Execute(string methodName, object[] args)
	{
		bool found = false;
		foreach (UnityEngine.MonoBehaviour mb in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name != methodName || !m.IsDefined(typeof(RPC), true)) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != args.Length || ps.Where((p, i) => args[i] == null ? p.ParameterType.IsValueType : !p.ParameterType.IsInstanceOfType(args[i])).Any()) continue;
				found = true;
				try { m.Invoke(mb, args); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			}
		if (!found)
			Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [RPC](C#) or @RPC(JS) property! Args: " + string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name)));
	}

	public override string ToString() { return string.Format("View ({0}) {1} on {2}", viewID, isSceneView ? "scene" : "player " + ownerId, gameObject.name); }
}

public static class Extensions
{
	public static PhotonView GetPhotonView(this GameObject go) { return go.GetComponent<PhotonView>(); }
}
