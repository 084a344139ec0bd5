using UnityEngine;

public class exitTut : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Fires only if this object has a collider; it then loads the scene named Scene.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel ("Scene");
	}
}
