using System;
using System.IO;
using Xunit;

public class PlaythroughTest {
	// Every line of Playthrough.txt is a tap that must be taken
	[Fact]
	public void AWholeGameFromTheTitleToTheClearScreenByTaps() {
		Play.Fresh();
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Playthrough.txt"))) {
			if (line == "" || line.StartsWith("#")) continue;
			string[] words = line.Split(' ');
			if (words[0] == "select") {
				Play.Select(int.Parse(words[1]));
				continue;
			}
			int times = words.Length > 1 ? int.Parse(words[1]) : 1;
			for (int i = 0; i < times; i++) Play.Tap(words[0]);
		}
		Assert.True(Play.Open("Clear"));
		Assert.Equal(100, Globals.count["parcentage"]);
		Assert.Equal(8, Play.Balance());
		Assert.DoesNotContain(UnityEngine.Engine.printed, line => line.StartsWith("Error"));
	}
}
