using UnityEngine;

/// <summary>
/// The boar hunt's shared state, set by Boar_Ai while the boars charge or die.
/// </summary>
public class Running : MonoBehaviour {

	public static bool isRun;
	public static int stageState;
}
