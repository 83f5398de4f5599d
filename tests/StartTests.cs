/*
 * Checks startup two ways: one test runs the built program as a child process and reads its
 * console output, and the other starts each stage in-process and compares the background layers
 * built.
 */
using System;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void TheFirstLevelShowsTheSplashScreenAndAStageLoadsTestScene () {
		ProcessStartInfo start = new ProcessStartInfo ("dotnet", "example.dll") {
			RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory
		};
		using (Process program = Process.Start (start)) {
			// Commands go in through standard input; closing it marks the end of input, and
			// ReadToEnd returns once the child's output closes.
			program.StandardInput.Write ("stage 2\nwait 1\n");
			program.StandardInput.Close ();
			string output = program.StandardOutput.ReadToEnd ();
			program.WaitForExit ();
			Assert.StartsWith ("native UI: showing SplashScreen\nHUD: \nINITIALIZING Game scene\n", output);
			Assert.Contains ("HUD: Coins: 0 | Cake: 0 | Life: 1 | Time: 59 | Pause", output);
		}
	}

	[Fact]
	public void EachStageBuildsItsLayersTheFirstFurthestBack () {
		foreach ((string stage, string layers) in new[] { ("1", "night_1 night_2 night_3 night_4 night_5"), ("2", "temple_1 temple_2 temple_3"),
			("3", "warehouse_1 warehouse_2"), ("4", "castle_1 castle_2 castle_3"), ("9", ""), ("", "") }) {
			Game.Start (stage);
			Transform[] built = Game.Manager.listLayerTransform.Cast<Transform> ().ToArray ();
			Assert.Equal (layers, string.Join (" ", built.Select (t => t.renderer.material.mainTexture.name.Replace ("Arts/mainBG_", ""))));
			// Layers must be listed in order of falling z, so the first one has the largest z.
			Assert.Equal (built.OrderByDescending (t => t.position.z), built);
		}
	}
}
