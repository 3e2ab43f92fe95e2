using UnityEngine;

public static class Utility {

	/// <summary>
	/// The pointer's position in screen pixels.
	/// </summary>
	public static Vector3 touchPosition ()
	{
		return Input.mousePosition;
	}
}
