using UnityEngine;

/// <summary>
/// The player's health, on "PlayerHealthGUI". Bullets that hit the player take damage off it.
/// </summary>
public class HealthManager : MonoBehaviour {

	public float health = 100;

	public void ApplyDamage (float damage) {
		health -= damage;
	}
}
