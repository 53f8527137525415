using UnityEngine;

namespace Example {
	/// <summary>
	/// An editor-wired UI event (a Button's onClick, a Slider's or Toggle's onValueChanged): the
	/// component and the method the scene calls, with the argument set in the editor, if any.
	/// </summary>
	public class HostButton : MonoBehaviour {
		public MonoBehaviour target;
		public string method;
		public object argument;
	}
}
