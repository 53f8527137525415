using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example {
	/// <summary>
	/// The start: plays the engine's part. Usage:
	///   Example [--data DIR] [--lang English|Japanese] [--seed N] [--ad-fail] [COMMANDS.txt]
	/// --data is the save folder (default ./save), kept between runs. Commands, one a line, from the
	/// file or standard input ('#' starts a comment): load SCENE, wait SECONDS, click NAME, toggle NAME,
	/// slide NAME VALUE, down NAME X Y, up NAME X Y (screen pixels), enter NAME, exit NAME, hit A B,
	/// touch A B, leave A B, move NAME X Y, focus on|off, anim NAME EVENT, show NAME, prefs.
	/// NAME may be a path of names, parent first (Canvas/Retry). Until a scene is loaded, the first
	/// command that needs one loads Title.
	/// </summary>
	public static class Program {
		public const int ScreenWidth = 640, ScreenHeight = 1136;
		static Vector2 pressedAt;
		static bool started;

		public static int Main(string[] args){
			string data = "save", file = null;
			SystemLanguage language = SystemLanguage.English;
			int seed = 1;
			for(int i = 0; i < args.Length; i++){
				switch(args[i]){
				case "--data": data = args[++i]; break;
				case "--lang": language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i]); break;
				case "--seed": seed = int.Parse(args[++i]); break;
				case "--ad-fail": GoogleMobileAds.Api.AdTestHook.FailLoads = true; break;
				default: file = args[i]; break;
				}
			}
			Directory.CreateDirectory(data);
			EngineHost.SceneBuilder = Scenes.Build;
			EngineHost.Start(Path.GetFullPath(data), language, ScreenWidth, ScreenHeight, seed);
			TextReader input = file == null ? Console.In : new StreamReader(file);
			string line;
			while((line = input.ReadLine()) != null){
				string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if(w.Length == 0) continue;
				try{
					Run(w);
				}catch(Exception e){
					EngineHost.Print("error " + line.Trim() + ": " + e.Message);
				}
			}
			return 0;
		}

		static void Run(string[] w){
			if(w[0] == "load"){
				Load(w[1]);
				return;
			}
			if(!started) Load("Title");
			switch(w[0]){
			case "wait":
				for(int n = (int)Math.Round(F(w[1]) / EngineHost.FrameStep); n > 0; n--) EngineHost.Step();
				return;
			case "click": Call(Find(w[1]), null); break;
			case "toggle":{
				GameObject go = Find(w[1]);
				Toggle t = go.GetComponent<Toggle>();
				t.isOn = !t.isOn;
				Call(go, t.isOn);
				break;
			}
			case "slide":{
				GameObject go = Find(w[1]);
				go.GetComponent<Slider>().value = F(w[2]);
				Call(go, F(w[2]));
				break;
			}
			case "down":{
				Vector2 p = new Vector2(F(w[2]), F(w[3]));
				pressedAt = p;
				EngineHost.SetMouse(p, true);
				EngineHost.Send(Find(w[1]), "OnPointerDown", Pointer(p));
				break;
			}
			case "up":{
				Vector2 p = new Vector2(F(w[2]), F(w[3]));
				GameObject go = Find(w[1]);
				// The finger rests at its end point for a frame before it lifts.
				EngineHost.SetMouse(p, false);
				EngineHost.Step();
				bool dragged = (p - pressedAt).magnitude >= 10;
				if(dragged) EngineHost.Send(go, "OnBeginDrag", Pointer(p));
				EngineHost.Send(go, "OnPointerUp", Pointer(p));
				if(dragged) EngineHost.Send(go, "OnEndDrag", Pointer(p));
				break;
			}
			case "enter": EngineHost.Send(Find(w[1]), "OnPointerEnter", Pointer(Vector2.zero)); break;
			case "exit": EngineHost.Send(Find(w[1]), "OnPointerExit", Pointer(Vector2.zero)); break;
			case "hit":
			case "touch":
			case "leave":{
				GameObject a = Find(w[1]), b = Find(w[2], a);
				string[] calls = w[0] == "hit" ? new[] { "OnCollisionEnter2D", "OnCollisionStay2D" }
					: w[0] == "touch" ? new[] { "OnTriggerEnter2D", "OnTriggerStay2D" } : new[] { "OnTriggerExit2D" };
				foreach(string m in calls){
					// Stay comes a physics step after Enter, when an object destroyed by Enter is gone.
					if(m.EndsWith("Stay2D")) EngineHost.Step();
					if(!a.activeInHierarchy || !b.activeInHierarchy) break;
					EngineHost.Send(a, m, Contact(m, b));
					EngineHost.Send(b, m, Contact(m, a));
				}
				break;
			}
			case "move": Find(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), 0); break;
			case "focus": EngineHost.SendToAll("OnApplicationFocus", w[1] == "on"); break;
			case "anim": EngineHost.Send(Find(w[1]), w[2]); break;
			case "show": Show(Find(w[1], null, true)); return;
			case "prefs":
				foreach(KeyValuePair<string, object> p in EngineHost.PrefsEntries().OrderBy(p => p.Key, StringComparer.Ordinal))
					EngineHost.Print("pref " + p.Key + "=" + Format(p.Value));
				return;
			default: throw new ArgumentException("unknown command");
			}
			EngineHost.Step();
		}

		static void Load(string scene){
			started = true;
			Application.LoadLevel(scene);
			EngineHost.Step();
			EngineHost.Step();
		}

		static float F(string s){
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>What a contact callback is handed about the other object.</summary>
		static object Contact(string method, GameObject other){
			return method.StartsWith("OnCollision") ? (object)new Collision2D(other) : other.GetComponent<Collider2D>();
		}

		static PointerEventData Pointer(Vector2 p){
			PointerEventData e = new PointerEventData();
			e.position = p;
			return e;
		}

		/// <summary>Calls each handler the object is wired to, with the new value, if any.</summary>
		static void Call(GameObject go, object value){
			List<HostButton> wired = EngineHost.ComponentsOf(go).OfType<HostButton>().ToList();
			if(wired.Count == 0) throw new ArgumentException(go.name + " is wired to nothing");
			foreach(HostButton b in wired){
				MethodInfo m = b.target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.Where(x => x.Name == b.method && x.GetParameters().Length <= (value == null ? 0 : 1))
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				if(m == null) throw new ArgumentException(b.target.GetType().Name + " has no " + b.method);
				try{
					m.Invoke(b.target, m.GetParameters().Length == 0 ? null : new[] { value });
				}catch(TargetInvocationException e){
					EngineHost.Print("error " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " at " + b.target.GetType().Name + "." + m.Name);
				}
			}
		}

		/// <summary>
		/// The active object of that name (or path, parent first); where several share it, the one
		/// nearest to the other object. `show` takes an inactive one where no active one is found.
		/// </summary>
		static GameObject Find(string path, GameObject near = null, bool inactive = false){
			string[] names = path.Split('/');
			List<GameObject> found = EngineHost.SceneObjects().Where(go => Matches(go.transform, names)).OrderByDescending(go => go.activeInHierarchy).ToList();
			if(!inactive) found.RemoveAll(go => !go.activeInHierarchy);
			if(found.Count == 0) throw new ArgumentException("no active " + path);
			if(near == null) return found[0];
			return found.OrderBy(go => Vector3.Distance(go.transform.position, near.transform.position)).First();
		}

		static bool Matches(Transform t, string[] names){
			for(int i = names.Length - 1; i >= 0; i--, t = t.parent){
				if(t == null || t.gameObject.name != names[i]) return false;
			}
			return true;
		}

		static void Show(GameObject go){
			Vector3 p = go.transform.position;
			List<string> s = new List<string> { "show " + go.name, "active=" + go.activeInHierarchy, "pos=" + Format(p.x) + "," + Format(p.y) };
			foreach(Component c in EngineHost.ComponentsOf(go)){
				if(c is Text) s.Add("text=\"" + ((Text)c).text + "\"");
				else if(c is Image) s.Add("image=" + Name(((Image)c).sprite) + (((Image)c).enabled ? "" : " (off)") + " color=" + ((Image)c).color);
				else if(c is SpriteRenderer) s.Add("sprite=" + Name(((SpriteRenderer)c).sprite) + (((SpriteRenderer)c).enabled ? "" : " (off)") + " color=" + ((SpriteRenderer)c).color);
				else if(c is Slider) s.Add("value=" + Format(((Slider)c).value));
				else if(c is Toggle) s.Add("isOn=" + ((Toggle)c).isOn);
				else if(c is Rigidbody2D) s.Add("velocity=" + ((Rigidbody2D)c).velocity + " gravity=" + Format(((Rigidbody2D)c).gravityScale) + " kinematic=" + ((Rigidbody2D)c).isKinematic);
			}
			EngineHost.Print(string.Join(" ", s));
		}

		static string Name(UnityEngine.Object o){
			return o == null ? "none" : o.name;
		}

		static string Format(object v){
			return v is float ? ((float)v).ToString("0.##", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}
}
