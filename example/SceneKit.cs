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

		/// <summary>A blank placeholder asset of that name (art, sound, a font or a material).</summary>
		static T Named<T>(string name) where T : Object, new(){
			T t = new T();
			t.name = name;
			return t;
		}

		/// <summary>count placeholders named for their index: prefix0, prefix1, ...</summary>
		static T[] Named<T>(string prefix, int count) where T : Object, new(){
			T[] a = new T[count];
			for(int i = 0; i < count; i++) a[i] = Named<T>(prefix + i);
			return a;
		}

		public static Sprite Sprite(string name){ return Named<Sprite>(name); }
		public static Sprite[] Sprites(string prefix, int count){ return Named<Sprite>(prefix, count); }
		public static AudioClip Clip(string name){ return Named<AudioClip>(name); }
		public static AudioClip[] Clips(string prefix, int count){ return Named<AudioClip>(prefix, count); }
		public static Font Font(string name){ return Named<Font>(name); }
		public static Material[] Materials(string prefix, int count){ return Named<Material>(prefix, count); }
	}
}
