using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	/// <summary>
	/// Plays a command file through the host (the game's start), with a fresh save folder unless one
	/// is handed on, and returns what it printed.
	/// </summary>
	public class Host {
		public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		public List<string> Lines = new List<string>();

		public Host Play(string commands, params string[] flags){
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(file, commands);
			ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			foreach(string a in new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), "--data", Data }.Concat(flags).Concat(new[] { file }))
				info.ArgumentList.Add(a);
			using(Process p = Process.Start(info)){
				Lines = p.StandardOutput.ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToList();
				p.WaitForExit();
			}
			File.Delete(file);
			Assert.DoesNotContain(Lines, l => l.StartsWith("error"));
			return this;
		}

		public static Host Run(string commands, params string[] flags){
			return new Host().Play(commands, flags);
		}

		/// <summary>The save tools' "unlock all" (every stage open, every costume won).</summary>
		public const string OpenAll = "load StageSelect\nclick StageOpenAll\nclick StageOpenAll\n";

		/// <summary>Enters a stage from the stage select (page: reach its area), then waits (the countdown ends by 2).</summary>
		public static string Enter(string num, string page = "", int wait = 4){
			return "load StageSelect\n" + page + "down Select" + num + " 0 0\nup Select" + num + " 0 0\nclick EnterStage\nwait 1.1\n"
				+ (num == "1-1" ? "click TutorialClose\n" : "") + "wait " + wait + "\n";
		}

		/// <summary>Puts the bunny into the speed-up area of each floor from..to-1 (0 = the first) in turn.</summary>
		public static string Climb(int from = 0, int to = 10){
			string s = "";
			for(int k = from; k < to; k++) s += "move Player 0 " + (160 * k + 20) + "\ntouch Player SpeedUpArea\nwait 1.1\n";
			return s;
		}

		/// <summary>Enters a stage from the stage select and climbs its ten floors (wait: before the climb).</summary>
		public static string Clear(string num, string page = "", int wait = 4){
			return Enter(num, page, wait) + Climb() + "wait 2\n";
		}

		/// <summary>The last `show` line of the object.</summary>
		public string Show(string name){
			return Lines.Last(l => l.StartsWith("show " + name + " "));
		}

		/// <summary>`show NAME` found the object hidden.</summary>
		public bool Hidden(string name){
			return Show(name).Contains(" active=False ");
		}

		public bool Has(string line){
			return Lines.Contains(line);
		}

		/// <summary>Where the line first stands; it must be there.</summary>
		public int Index(string line){
			Assert.Contains(line, Lines);
			return Lines.IndexOf(line);
		}
	}
}
