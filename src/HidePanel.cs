using UnityEngine;

public class HidePanel : MonoBehaviour {

    public Component panel;
    public GameObject userInput;


	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        // Any tap or left click hides the panel, then gives focus back to userInput so typing goes
        // there.
        if (Input.GetMouseButtonDown(0) && panel != null)
        {
            panel.gameObject.SetActive(false);
            //select the gameobject with the keyboard
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(userInput);
        }
	}
}
