using UnityEngine;

public class MainMenuControler : MonoBehaviour {
	/// <summary>
	/// Filled in the Inspector with the menu's option objects.
	/// </summary>
	public GameObject[] options;//arrray because we have more buttons
}
