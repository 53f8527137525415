using UnityEngine;
using System.Collections.Generic;

namespace Localization {

	/// <summary>
	/// Texts from the text asset Localization: one line per key, holding the key, the English text
	/// and the Japanese text separated by tabs.
	/// </summary>
	public class LocalizeLanguage {

		private static Dictionary<string, string[]> table;

		public static string Get(string key){
			if(table == null){
				table = new Dictionary<string, string[]>();
				TextAsset asset = Resources.Load("Localization") as TextAsset;
				foreach(string line in asset.text.Split('\n')){
					string[] columns = line.TrimEnd('\r').Split('\t');
					if(columns.Length == 3){
						table[columns[0]] = columns;
					}
				}
			}
			string[] texts;
			// An unknown key is shown as it is.
			if(!table.TryGetValue(key, out texts)){
				return key;
			}
			if(Application.systemLanguage == SystemLanguage.Japanese){
				return texts[2];
			}
			return texts[1];
		}
	}
}
