using System.Collections.Generic;

namespace Example {
	/// <summary>
	/// The build settings: every scene the code loads, by name, in build order.
	/// </summary>
	public static class Scenes {
		public static readonly List<string> Order = new List<string> { "Title", "StageSelect", "Costume", "BrickBook" };

		static Scenes(){
			foreach(string area in new[] { "1", "2", "3", "4", "5", "6" })
				for(int i = 1; i <= 5; i++) Order.Add("Stage" + area + "-" + i);
			for(int i = 1; i <= 3; i++) Order.Add("StageEX-" + i);
		}

		/// <summary>Builds the named scene and returns its build index, -1 when there is none.</summary>
		public static int Build(string name){
			int index = Order.IndexOf(name);
			if(index < 0) return -1;
			Managers.Ensure();
			switch(name){
			case "Title": MenuScenes.Title(); break;
			case "StageSelect": MenuScenes.StageSelect(); break;
			case "Costume": MenuScenes.Costume(); break;
			case "BrickBook": MenuScenes.BrickBook(); break;
			default: StageScene.Build(name); break;
			}
			return index;
		}
	}
}
