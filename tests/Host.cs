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

		public int Index(string line){
			return Lines.IndexOf(line);
		}
	}
}
