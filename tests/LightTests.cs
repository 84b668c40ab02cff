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

	// A run of Reg lasts as many frames as the timer, losing 1 + deltaTime a frame, takes to drop by units.
	static void Lasts((bool reg, int frames) run, bool reg, float units) {
		int frames = (int)(units / (1 + Time.deltaTime));
		Assert.Equal(reg, run.reg);
		Assert.InRange(run.frames, frames - 1, frames + 1);
	}

	[Fact]
	public void OneModeStaysOffAFullCycleThenHoldsRegForTimeRedAndClearsForTimeGreen() {
		Play.Load(2);
		var svet = Program.Find<Svetofor>("Svetofor");
		var runs = Runs(svet, 2500);
		Lasts(runs[0], false, svet.TimeRed + svet.TimeGreen);
		Lasts(runs[1], true, svet.TimeRed);
		Lasts(runs[2], false, svet.TimeGreen);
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
		Lasts(runs[0], true, svet.TimeRed + svet.TimeGreen);
		Assert.False(svet.Greens);
	}
}
