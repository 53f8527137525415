using UnityEngine;

namespace Example {
	/// <summary>
	/// What the editor does when it lays out a scene: objects, wiring, inspector values and the
	/// blank placeholders standing in for art and sound.
	/// </summary>
	public static class SceneKit {
		public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true){
			GameObject go = new GameObject(name);
			if(parent != null) go.transform.parent = parent.transform;
			if(tag != null) go.tag = tag;
			go.SetActive(active);
			return go;
		}

		public static GameObject Obj(string name, GameObject parent, float x, float y){
			GameObject go = Obj(name, parent);
			go.transform.position = new Vector3(x, y, 0);
			return go;
		}

		public static HostButton Wire(GameObject button, MonoBehaviour target, string method){
			HostButton b = button.AddComponent<HostButton>();
			b.target = target;
			b.method = method;
			return b;
		}

		public static Sprite Sprite(string name){
			Sprite s = new Sprite();
			s.name = name;
			return s;
		}

		public static Sprite[] Sprites(string prefix, int count){
			Sprite[] a = new Sprite[count];
			for(int i = 0; i < count; i++) a[i] = Sprite(prefix + i);
			return a;
		}

		public static AudioClip Clip(string name){
			AudioClip c = new AudioClip();
			c.name = name;
			return c;
		}

		public static AudioClip[] Clips(string prefix, int count){
			AudioClip[] a = new AudioClip[count];
			for(int i = 0; i < count; i++) a[i] = Clip(prefix + i);
			return a;
		}

		public static Font Font(string name){
			Font f = new Font();
			f.name = name;
			return f;
		}
	}
}
