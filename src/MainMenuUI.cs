/*
 * Loads scenes by name: the Multiplayer scene through a public method and the Menu scene through a
 * private one.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour {
	public void LoadMultiplayerGame(){
		Application.LoadLevel("Multiplayer");
	}
	private void LoadMainMenu(){
		Application.LoadLevel("Menu");
	}
}
