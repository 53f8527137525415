using UnityEngine;

/// <summary>
/// Static access to the canvas's direct children by name.
/// </summary>
public class MyCanvas : MonoBehaviour {


	static Canvas _canvas;

	// Use this for initialization
	void Start () {
		_canvas = GetComponent<Canvas>();
	}

	/// <summary>
	/// Setter of active
	/// 
	/// Example:MyCanvas.SetActive("Score", false); -> score object is hidden.
	/// </summary>
	/// <param name="name">objectname write in Canvas.</param>
	/// <param name="b">order.false is hide.</param>
	public static void SetActive(string name, bool b){

		// Only direct children are searched and the first name match wins; _canvas is set in
		// Start, so calls before that fail.
		foreach(Transform tf in _canvas.transform){
			if(tf.name == name){
				tf.gameObject.SetActive(b);
				return;
			}
		}
		
		Debug.LogWarning("Not found objname:" + name);
	}
}
