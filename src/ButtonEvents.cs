/*
 * Writes MouseDown to the Unity console whenever OnMouseDown is called.
 */
using UnityEngine;

public class ButtonEvents : MonoBehaviour
{

	#region Event Handlers

	public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent)
	{
		Debug.Log("MouseDown");
	}

	#endregion

}
