using System;
using System.Collections.Generic;
using System.Linq;
using Slb.Ocean.Core;
using Slb.Ocean.Geometry;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.DomainObject;
using Slb.Ocean.Petrel.DomainObject.Well;

/// <summary>A primary project of the Ocean stand-in with a global well log GR, and wells made for a test.</summary>
class TestProject
{
    public readonly Project Project;
    public readonly WellRoot Wells;
    public readonly WellLogVersion GR;

    public TestProject(string lengthUnit = "m")
    {
        Project = new Project("Test", lengthUnit);
        PetrelProject.PrimaryProject = Project;
        Wells = WellRoot.Get(Project);
        GR = Change(() => Wells.LogVersionCollection.CreateWellLogVersion("GR", new Template("Gamma ray")));
    }

    public T Change<T>(Func<T> change)
    {
        using (ITransaction transaction = DataManager.NewTransaction())
        {
            transaction.Lock(Project);
            T result = change();
            transaction.Commit();
            return result;
        }
    }

    /// <summary>A vertical well with a GR log sampled every step metres from top; null values leave no log.</summary>
    public Borehole Well(string name, double top, double step, IEnumerable<double> values)
    {
        return Change(() =>
        {
            Borehole borehole = Wells.BoreholeCollection.CreateBorehole(name, new Point2(100, 100), 50, top + 1000);
            if (values != null)
                borehole.Logs.CreateWellLog(GR).Samples = values.Select((v, i) => new WellLogSample(top + i * step, (float)v)).ToArray();
            return borehole;
        });
    }

    public static WellLog Log(Borehole borehole, string version)
    {
        return borehole.Logs.WellLogs.SingleOrDefault(l => l.WellLogVersion.Name == version);
    }

    /// <summary>A sequence of the AR(1) process x[t] = phi x[t-1] + e[t] with its innovations e.</summary>
    public static double[] AR1(int n, double phi, int seed, out double[] innovations)
    {
        Random random = new Random(seed);
        double[] x = new double[n];
        innovations = new double[n];
        for (int t = 0; t < n; t++)
        {
            innovations[t] = Math.Sqrt(-2 * Math.Log(1 - random.NextDouble())) * Math.Cos(2 * Math.PI * random.NextDouble());
            x[t] = (t > 0 ? phi * x[t - 1] : 0) + innovations[t];
        }
        return x;
    }
}
