// Stand-in for SocialConnector, the phone's share sheet: Share prints what it was given, on one line
// (line breaks in the text shown as \n), and image=none where no image file is there to attach.
using System.IO;
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string imagePath)
	{
		EngineHost.Print("share text=" + text.Replace("\n", "\\n") + " url=" + url + " image=" + (File.Exists(imagePath) ? imagePath : "none"));
	}
}
