using UnityEngine;

namespace Example {
	/// <summary>
	/// An editor-wired UI event (a Button's onClick, a Slider's or Toggle's onValueChanged): the
	/// component and the method the scene calls.
	/// </summary>
	public class HostButton : MonoBehaviour {
		public MonoBehaviour target;
		public string method;
	}
}
