using System;
using System.IO;
using Xunit;

public class PlaythroughTest {
	// Every line of Playthrough.txt is a tap that must be taken
	[Fact]
	public void AWholeGameFromTheTitleToTheClearScreenByTaps() {
		Play.Fresh();
		PlayUpTo(null, false);
		Assert.True(Play.Open("Clear"));
		Assert.Equal(100, Globals.count["parcentage"]);
		Assert.Equal(8, Play.Balance());
		Assert.DoesNotContain(UnityEngine.Engine.printed, line => line.StartsWith("Error"));
	}

	[Fact]
	public void ANewGameAfterAFinishedOneAndARestartCanStillSolveTheCrest() {
		Play.Fresh();
		PlayUpTo(null, false);
		UnityEngine.Engine.Quit();
		Play.Boot();
		PlayUpTo("Room6/room6_dragon2", true);
		Assert.True(Globals.flags["R6_ButtonQuestClear"]);
		Assert.True(Play.Shown("Room6/room6_dragon2"));
	}

	// Plays the taps of Playthrough.txt until the line given, or to its end; hint coins taken in
	// an earlier game stay taken
	static void PlayUpTo(string stop, bool coinsTaken) {
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Playthrough.txt"))) {
			if (line == stop) return;
			if (line == "" || line.StartsWith("#") || (coinsTaken && line.Contains("/hint_coin"))) continue;
			string[] words = line.Split(' ');
			if (words[0] == "select") {
				Play.Select(int.Parse(words[1]));
				continue;
			}
			int times = words.Length > 1 ? int.Parse(words[1]) : 1;
			for (int i = 0; i < times; i++) Play.Tap(words[0]);
		}
	}
}
