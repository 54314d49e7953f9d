using UnityEngine;

/// <summary>
/// A place for a tower. While a tower stands on it the base is hidden and can't be clicked; the object itself stays
/// active, since a magic house is its child and messages don't reach inactive objects.
/// </summary>
[System.Serializable]
public class Base : MonoBehaviour {

	public void SetActiveInactive (bool flag) {
		renderer.enabled = flag;
		collider.enabled = flag;
	}
}
