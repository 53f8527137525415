// Stand-in for the analytics service's FlurryManager (not rebuilt): logEvent prints the event and its
// parameters (sorted by key, so the line is stable).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class FlurryManager
{
	public static void logEvent(string eventName)
	{
		EngineHost.Print("event " + eventName);
	}

	public static void logEvent(string eventName, Hashtable parameters)
	{
		List<string> pairs = new List<string>();
		foreach (DictionaryEntry e in parameters) pairs.Add(e.Key + "=" + Convert.ToString(e.Value, CultureInfo.InvariantCulture));
		pairs.Sort(StringComparer.Ordinal);
		EngineHost.Print("event " + eventName + (pairs.Count > 0 ? " " + string.Join(" ", pairs) : ""));
	}
}
