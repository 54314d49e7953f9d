// Stand-in for the iTweenPath plug-in, not the plug-in itself: a component holding a named path's nodes.
using System.Linq;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName;
	public Vector3[] nodes = new Vector3[0];

	/// <summary>That path's points, or null when the scene has no such path.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath p = Engine.Components<iTweenPath>().FirstOrDefault(c => c.pathName == requestedName);
		return p == null ? null : (Vector3[])p.nodes.Clone();
	}
}
