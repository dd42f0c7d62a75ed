using UnityEngine;
using System.Collections;

/// <summary>
/// The Loading level loads the level that the menu picked in MenuController.i_levelPicked.
/// </summary>
public class LoadingController : MonoBehaviour {
	
	private string[] s_levels = { "Farm", "Forest", "Prehistoric" };
	
	void Start () {
		Application.LoadLevel(s_levels[MenuController.i_levelPicked]);
	}
}
