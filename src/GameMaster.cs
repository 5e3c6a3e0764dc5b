using UnityEngine;

/// <summary>
/// Boar level controller: counts the boars when the level starts and ends the round when a boar
/// reaches the player.
/// </summary>
public class GameMaster : MonoBehaviour {

	public int totalanimals;
	public bool GameOver = false;

	void Start () {
		totalanimals = GameObject.FindGameObjectsWithTag("BOAR").Length;
	}

	// Sent by Boar_Ai; like the dino levels' game over, it freezes time.
	void GameOver1 () {
		GameOver = true;
		Time.timeScale = 0;
	}
}
