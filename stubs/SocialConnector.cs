// Stand-in for SocialConnector, the phone's share sheet: Share prints what it was given, on one line
// (line breaks in the text shown as \n).
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string imagePath)
	{
		EngineHost.Print("share text=" + text.Replace("\n", "\\n") + " url=" + url + " image=" + imagePath);
	}
}
