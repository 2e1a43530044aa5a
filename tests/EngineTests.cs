using System;
using System.Linq;
using Alsator;
using Slb.Ocean.Geometry;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.DomainObject.Shapes;
using Slb.Ocean.Petrel.DomainObject.Well;
using Xunit;

public class EngineTests
{
    readonly TestProject project = new TestProject();

    InpefaEngine.Arguments Args(params Borehole[] wells)
    {
        return new InpefaEngine.Arguments { InputWellLogVer = project.GR, ProcWinLen = 1.0, Boreholes = wells };
    }

    static double Correlation(double[] a, double[] b)
    {
        double ma = a.Average(), mb = b.Average();
        double ab = a.Zip(b, (x, y) => (x - ma) * (y - mb)).Sum();
        return ab / Math.Sqrt(a.Sum(x => (x - ma) * (x - ma)) * b.Sum(y => (y - mb) * (y - mb)));
    }

    [Fact]
    public void InpefaFollowsTheRunningSumOfTheInnovationsOfAnAR1Log()
    {
        double[] innovations;
        // The log is 2000 samples long, so the output below must have one sample per input sample.
        double[] values = TestProject.AR1(2000, 0.8, 11, out innovations);
        Borehole well = project.Well("W1", 1000, 0.5, values);
        InpefaEngine.Arguments args = Args(well);
        // A window of 0.5 on a 0.5 sampling step is a filter of one sample step.
        args.ProcWinLen = 0.5;
        new InpefaEngine().RunWithArguments(args);

        WellLogSample[] output = TestProject.Log(well, "GR INPEFA").Samples.ToArray();
        Assert.Equal(2000, output.Length);
        // Samples are 0.5 apart from MD 1000, so the second one sits at 1000.5.
        Assert.Equal(1000.5, output[1].MD);
        // The output is scaled so that its largest magnitude is exactly 1.
        Assert.Equal(1.0, output.Max(s => Math.Abs(s.Value)), 5);
        // The first sample is left out on both sides. The rest must follow the running sum of the
        // innovations less their mean. Correlation is used instead of equality because the output
        // is scaled.
        double mean = innovations.Skip(1).Average();
        double sum = 0;
        double[] expected = innovations.Skip(1).Select(e => sum += e - mean).ToArray();
        Assert.True(Correlation(output.Skip(1).Select(s => (double)s.Value).ToArray(), expected) > 0.99);
    }

    [Fact]
    public void InpefaTurnsAtAStepInTheMean()
    {
        double[] innovations;
        // From sample 250 (MD 1125) the mean rises by 6. The INPEFA must reach its minimum of -1
        // within five samples of that step.
        double[] values = TestProject.AR1(400, 0.3, 5, out innovations).Select((v, i) => v + (i < 250 ? 0 : 6)).ToArray();
        Borehole well = project.Well("W1", 1000, 0.5, values);
        new InpefaEngine().RunWithArguments(Args(well));
        float[] inpefa = TestProject.Log(well, "GR INPEFA").Samples.Select(s => s.Value).ToArray();
        int turn = Array.IndexOf(inpefa, inpefa.Min());
        Assert.InRange(turn, 245, 255);
        Assert.Equal(-1f, inpefa[turn], 5);
    }

    [Fact]
    public void FilterOrderIsTheWindowInSampleSteps()
    {
        // 99 * 0.5 is the depth span of 100 samples 0.5 apart: a 3.0 window gives 3.0 / 0.5 = 6
        // steps, and a 0.1 window, shorter than one step, still gives order 1.
        Assert.Equal(6, InpefaEngine.FilterOrder(99 * 0.5, 100, 3.0));
        Assert.Equal(1, InpefaEngine.FilterOrder(99 * 0.5, 100, 0.1));
        // A constant log has no innovations, so every INPEFA value is 0.
        Assert.Equal(0.0, InpefaEngine.Inpefa(new double[] { 4, 4, 4, 4, 4 }, 1).Max(v => Math.Abs(v)));
    }

    double[] Interval(InpefaEngine.Arguments args, Borehole well)
    {
        new InpefaEngine().RunWithArguments(args);
        WellLogSample[] samples = TestProject.Log(well, "GR INPEFA").Samples.ToArray();
        return new[] { samples.First().MD, samples.Last().MD };
    }

    [Fact]
    public void LimitsSelectTheInterval()
    {
        double[] innovations;
        double[] values = TestProject.AR1(201, 0.5, 3, out innovations);
        values[0] = double.NaN;
        values[200] = double.NaN;
        Borehole well = project.Well("W1", 1000, 0.5, values);
        Borehole noMarker = project.Well("W2", 1000, 0.5, values);
        Horizon top = project.Change(() => project.Wells.MarkerCollection.CreateHorizon("Top A"));
        project.Change(() => top.CreateMarker(well, 1020));

        // Samples run from MD 1000 to 1100, and the NaN samples at both ends are not part of the
        // interval.
        Assert.Equal(new[] { 1000.5, 1099.5 }, Interval(Args(well), well));

        InpefaEngine.Arguments args = Args(well, noMarker);
        // The top sits 5 above the marker at 1020, giving 1015. The base sits 2 below MD 1080,
        // giving 1082.
        args.TopLimitMode = 1;
        args.TopHorizon = top;
        args.TopInterval = 5;
        args.BaseLimitMode = 2;
        args.BaseMD = 1080;
        args.BaseInterval = 2;
        // Clearing the window makes the check below see only this run's messages.
        PetrelLogger.OutputWindow.Clear();
        // W2 has no marker of the top, so it is skipped with a logged message and gets no output
        // log, while the run goes on for W1.
        Assert.Equal(new[] { 1015.0, 1082.0 }, Interval(args, well));
        Assert.Contains("INPEFA: borehole 'W2' skipped: it has no marker of the top well top 'Top A'.", PetrelLogger.OutputWindow);
        Assert.Null(TestProject.Log(noMarker, "GR INPEFA"));

        // The well stands at (100, 100) with its kelly bushing at 50 m: the surface at -1010 m
        // elevation is met at MD 1060.
        args = Args(well);
        args.BaseLimitMode = 1;
        args.BaseSurface = new RegularHeightFieldSurface("Base", new Point2(0, 0), 100, new double[,] { { -1000, -1000, -1000 }, { -1000, -1010, -1020 }, { -1020, -1020, -1020 } });
        Assert.Equal(new[] { 1000.5, 1060.0 }, Interval(args, well));

        // This surface does not lie under the well, so the run throws instead of skipping.
        args.BaseSurface = new Surface("Elsewhere", new Point2(500, 500), 100, new double[,] { { -1010, -1010 }, { -1010, -1010 } });
        UserMessageExceptionNames(args, "it does not reach the base surface 'Elsewhere'.");
    }

    void UserMessageExceptionNames(InpefaEngine.Arguments args, string reason)
    {
        InpefaEngine.UserMessageException ex = Assert.Throws<InpefaEngine.UserMessageException>(() => new InpefaEngine().RunWithArguments(args));
        Assert.Contains(reason, ex.Message);
    }

    [Fact]
    public void NoBoreholeWithTheInputLogOrEnoughSamplesIsAUserMessage()
    {
        Borehole empty = project.Well("Empty", 1000, 0.5, null);
        // When no borehole can be processed, the run throws a UserMessageException carrying the
        // skip reason.
        UserMessageExceptionNames(Args(empty), "INPEFA: borehole 'Empty' skipped: it has no log of 'GR'.");
        Borehole few = project.Well("Few", 1000, 0.5, new double[] { 1, 2, 3, 4 });
        Borehole enough = project.Well("Enough", 1000, 0.5, new double[] { 1, 2, 3, 4, 3, 2 });
        InpefaEngine.Arguments args = Args(few);
        args.ProcWinLen = 1.5;
        // A window of 1.5 is 3 samples of 0.5, and 4 samples are not enough for it. "Enough" with
        // 6 samples is, so the run with both wells succeeds.
        UserMessageExceptionNames(args, "4 samples between MD 1000 and 1001.5 are too few for a processing window of 3 samples.");
        args.Boreholes = new[] { few, enough };
        new InpefaEngine().RunWithArguments(args);
        Assert.Equal(6, TestProject.Log(enough, "GR INPEFA").SampleCount);
    }

    [Fact]
    public void OutputModesPickOrCreateTheVersionOnce()
    {
        double[] innovations;
        Borehole well = project.Well("W1", 1000, 0.5, TestProject.AR1(50, 0.5, 1, out innovations));
        InpefaEngine engine = new InpefaEngine();
        InpefaEngine.Arguments args = Args(well);
        // No "GR INPEFA" version exists before the first run. After the run it does, and a second
        // run reuses it instead of adding another.
        Assert.False(engine.CheckForOverwrites(args));
        engine.RunWithArguments(args);
        Assert.True(engine.CheckForOverwrites(args));
        engine.RunWithArguments(args);
        WellLogVersion auto = project.Wells.LogVersionCollection.WellLogVersions.Single(v => v.Name == "GR INPEFA");
        Assert.Same(project.GR.Template, auto.Template);
        Assert.Single(well.Logs.WellLogs, l => l.WellLogVersion == auto);

        args.OutputMode = 2;
        args.OutputName = "Trend";
        // A new output name is created once and then reused by later runs.
        Assert.False(engine.CheckForOverwrites(args));
        engine.RunWithArguments(args);
        engine.RunWithArguments(args);
        Assert.Single(project.Wells.LogVersionCollection.WellLogVersions, v => v.Name == "Trend");

        args.OutputMode = 1;
        // Mode 1 writes into the chosen version, here the input GR itself. No new version is made,
        // so three stay: GR, GR INPEFA and Trend.
        args.OutputWellLogVer = project.GR;
        Assert.True(engine.CheckForOverwrites(args));
        engine.RunWithArguments(args);
        Assert.Equal(3, project.Wells.LogVersionCollection.WellLogVersions.Count());
        Assert.Equal(1.0, TestProject.Log(well, "GR").Samples.Max(s => Math.Abs(s.Value)), 5);
    }

    [Fact]
    public void DeviationFeatureCheckThrowsTheRuntimesRefusal()
    {
        // Reading the property throws the licensing runtime's exception instead of returning
        // false.
        Exception ex = Record.Exception(() => new InpefaEngine().IsDeviationFeatureLicensed);
        Assert.Contains("Wupi", ex.GetType().Name);
        Assert.Contains("No licence of firm code 5000097", ex.Message);
    }
}
