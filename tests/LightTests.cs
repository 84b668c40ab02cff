using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LightTests {
	// Plays frames and counts how long Reg keeps each value, checking the four lamps every frame.
	static List<(bool reg, int frames)> Runs(Svetofor svet, int frames) {
		var runs = new List<(bool, int)>();
		for (int i = 0; i < frames; i++) {
			Engine.Frame();
			bool reg = svet.Reg;
			Assert.Equal(reg ? 1 : 0, svet.A_Red.color.r);
			Assert.Equal(reg ? 0 : 1, svet.A_Green.color.g);
			Assert.Equal(reg ? 0 : 1, svet.B_Red.color.r);
			Assert.Equal(reg ? 1 : 0, svet.B_Green.color.g);
			if (runs.Count > 0 && runs[^1].Item1 == reg) runs[^1] = (reg, runs[^1].Item2 + 1);
			else runs.Add((reg, 1));
		}
		return runs;
	}

	static int FramesFor(float units) { return (int)(units / (1 + Time.deltaTime)); }

	[Fact]
	public void OneModeStaysOffAFullCycleThenHoldsRegForTimeRedAndClearsForTimeGreen() {
		Play.Load(2);
		var svet = Program.Find<Svetofor>("Svetofor");
		var runs = Runs(svet, 2500);
		Assert.False(runs[0].reg);
		Assert.InRange(runs[0].frames, FramesFor(svet.TimeRed + svet.TimeGreen) - 1, FramesFor(svet.TimeRed + svet.TimeGreen) + 1);
		Assert.True(runs[1].reg);
		Assert.InRange(runs[1].frames, FramesFor(svet.TimeRed) - 1, FramesFor(svet.TimeRed) + 1);
		Assert.False(runs[2].reg);
		Assert.InRange(runs[2].frames, FramesFor(svet.TimeGreen) - 1, FramesFor(svet.TimeGreen) + 1);
		Assert.True(runs[3].reg);
	}

	[Fact]
	public void TwoModeWaitsForGreensThenHoldsRegOneCycle() {
		Play.Load(3);
		var svet = Program.Find<Svetofor>("Svetofor");
		Assert.Equal(new[] { (false, 1000) }, Runs(svet, 1000));
		Assert.Equal(svet.TimeRed + svet.TimeGreen, svet.Timer);
		svet.Greens = true;
		var runs = Runs(svet, 1200);
		Assert.Equal(2, runs.Count);
		Assert.True(runs[0].reg);
		Assert.InRange(runs[0].frames, FramesFor(svet.TimeRed + svet.TimeGreen) - 1, FramesFor(svet.TimeRed + svet.TimeGreen) + 1);
		Assert.False(svet.Greens);
	}
}
