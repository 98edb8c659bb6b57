// Stand-in for the 2D Toolkit (tk2d) UI types that the scripts name, plainly.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
	/// <summary>
	/// From 0 to 1.
	/// </summary>
	public float Value;
}

/// <summary>
/// Holds the bounds it is given.
/// </summary>
public class tk2dUILayout : MonoBehaviour
{
	Vector3 min, max;

	public Vector3 GetMinBounds() { return min; }
	public Vector3 GetMaxBounds() { return max; }

	public void SetBounds(Vector3 pMin, Vector3 pMax)
	{
		min = pMin;
		max = pMax;
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour { }

/// <summary>
/// A button: when tapped, it sends MethodName to the scripts of Target.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
	public GameObject Target;
	public string MethodName;

	void OnMouseUp()
	{
		Target.SendMessage(MethodName);
	}
}
