// Plain stand-in for the Petrel/Ocean host: the project's domain objects (wells, logs, global well
// logs, well tops, surfaces, templates). Changes to wells and logs need a transaction that locks the
// object or one that holds it (DataManager.CheckLocked).
using System;
using System.Collections.Generic;
using System.Linq;
using Slb.Ocean.Basics;
using Slb.Ocean.Core;
using Slb.Ocean.Geometry;
using Slb.Ocean.Petrel.DomainObject.Well;

namespace Slb.Ocean.Petrel.DomainObject
{
    /// <summary>Common part of the stand-in's domain objects.</summary>
    public abstract class DomainObject
    {
        private readonly Droid droid = new Droid();

        protected DomainObject(string name, DomainObject owner)
        {
            Name = name;
            Owner = owner;
            IsGood = true;
        }

        public string Name { get; protected set; }
        public Droid Droid { get { return droid; } }
        public bool IsGood { get; private set; }
        internal DomainObject Owner { get; private set; }

        public void Delete()
        {
            IsGood = false;
        }

        /// <summary>Throws unless the open transaction locks this object or one that holds it.</summary>
        protected void CheckLocked()
        {
            List<object> chain = new List<object>();
            for (DomainObject o = this; o != null; o = o.Owner)
                chain.Add(o);
            DataManager.CheckLocked(chain.ToArray());
        }
    }

    public class Template
    {
        public Template(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public enum Domain
    {
        MD,
        ELEVATION_DEPTH
    }

    /// <summary>A project; its depths are in metres, LengthUnit is the unit it shows them in.</summary>
    public class Project : DomainObject
    {
        public Project(string name, string lengthUnit)
            : base(name, null)
        {
            LengthUnit = lengthUnit;
            WellRoot = new WellRoot(this);
        }

        public string LengthUnit { get; private set; }
        internal WellRoot WellRoot { get; private set; }
    }
}

namespace Slb.Ocean.Petrel.DomainObject.Well
{
    public class WellRoot : DomainObject
    {
        internal WellRoot(Project project)
            : base("Wells", project)
        {
            BoreholeCollection = new BoreholeCollection(this);
            LogVersionCollection = new WellLogVersionCollection(this);
            MarkerCollection = new MarkerCollection(this);
        }

        public static WellRoot Get(Project project)
        {
            return project.WellRoot;
        }

        public BoreholeCollection BoreholeCollection { get; private set; }
        public WellLogVersionCollection LogVersionCollection { get; private set; }
        public MarkerCollection MarkerCollection { get; private set; }
    }

    public class BoreholeCollection : DomainObject, IEnumerable<Borehole>
    {
        private readonly List<Borehole> boreholes = new List<Borehole>();

        internal BoreholeCollection(DomainObject owner)
            : base("Wells", owner)
        {
        }

        /// <summary>A vertical borehole from the well head down to its total depth.</summary>
        public Borehole CreateBorehole(string name, Point2 wellHead, double kellyBushing, double totalDepth)
        {
            CheckLocked();
            Borehole borehole = new Borehole(name, this, wellHead, kellyBushing, totalDepth);
            boreholes.Add(borehole);
            return borehole;
        }

        public IEnumerator<Borehole> GetEnumerator()
        {
            return boreholes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Borehole : DomainObject
    {
        internal Borehole(string name, DomainObject owner, Point2 wellHead, double kellyBushing, double totalDepth)
            : base(name, owner)
        {
            WellHead = wellHead;
            KellyBushing = kellyBushing;
            MDRange = new Range1<double>(0, totalDepth);
            Logs = new LogCollection(this);
        }

        public Point2 WellHead { get; private set; }
        public double KellyBushing { get; private set; }
        public Range1<double> MDRange { get; private set; }
        public LogCollection Logs { get; private set; }

        /// <summary>The trajectory's point (Z is the elevation) at a depth of the given domain.</summary>
        public Point3 Transform(Domain domain, double depth)
        {
            double md = domain == Domain.MD ? depth : KellyBushing - depth;
            return new Point3(WellHead.X, WellHead.Y, KellyBushing - md);
        }
    }

    public class LogCollection : DomainObject
    {
        private readonly List<WellLog> logs = new List<WellLog>();

        internal LogCollection(Borehole borehole)
            : base("Logs", borehole)
        {
        }

        public IEnumerable<WellLog> WellLogs
        {
            get { return logs; }
        }

        public WellLog CreateWellLog(WellLogVersion version)
        {
            CheckLocked();
            WellLog log = new WellLog(this, version);
            logs.Add(log);
            return log;
        }
    }

    public struct WellLogSample
    {
        public WellLogSample(double md, float value)
            : this()
        {
            MD = md;
            Value = value;
        }

        public double MD { get; private set; }
        public float Value { get; private set; }
    }

    public class WellLog : DomainObject
    {
        private WellLogSample[] samples = new WellLogSample[0];

        internal WellLog(LogCollection owner, WellLogVersion version)
            : base(version.Name, owner)
        {
            WellLogVersion = version;
        }

        public WellLogVersion WellLogVersion { get; private set; }

        public Borehole Borehole
        {
            get { return (Borehole)Owner.Owner; }
        }

        public IEnumerable<WellLogSample> Samples
        {
            get { return samples; }
            set
            {
                CheckLocked();
                samples = value.ToArray();
            }
        }

        public int SampleCount
        {
            get { return samples.Length; }
        }
    }

    public class WellLogVersion : DomainObject
    {
        internal WellLogVersion(string name, DomainObject owner, Template template)
            : base(name, owner)
        {
            Template = template;
        }

        public Template Template { get; private set; }
    }

    public class WellLogVersionCollection : DomainObject
    {
        private readonly List<WellLogVersion> versions = new List<WellLogVersion>();

        internal WellLogVersionCollection(DomainObject owner)
            : base("Global well logs", owner)
        {
        }

        public IEnumerable<WellLogVersion> WellLogVersions
        {
            get { return versions; }
        }

        public WellLogVersion CreateWellLogVersion(string name, Template template)
        {
            CheckLocked();
            WellLogVersion version = new WellLogVersion(name, this, template);
            versions.Add(version);
            return version;
        }
    }

    public class MarkerCollection : DomainObject
    {
        private readonly List<Horizon> horizons = new List<Horizon>();

        internal MarkerCollection(DomainObject owner)
            : base("Well tops", owner)
        {
        }

        public IEnumerable<Horizon> Horizons
        {
            get { return horizons; }
        }

        public Horizon CreateHorizon(string name)
        {
            CheckLocked();
            Horizon horizon = new Horizon(name, this);
            horizons.Add(horizon);
            return horizon;
        }
    }

    /// <summary>A well top of the stratigraphy, with its markers in the boreholes.</summary>
    public class Horizon : DomainObject
    {
        private readonly List<Marker> markers = new List<Marker>();

        internal Horizon(string name, DomainObject owner)
            : base(name, owner)
        {
        }

        public IEnumerable<Marker> Markers
        {
            get { return markers; }
        }

        public Marker CreateMarker(Borehole borehole, double md)
        {
            CheckLocked();
            Marker marker = new Marker(this, borehole, md);
            markers.Add(marker);
            return marker;
        }
    }

    public class Marker : DomainObject
    {
        internal Marker(Horizon horizon, Borehole borehole, double md)
            : base(horizon.Name, horizon)
        {
            Borehole = borehole;
            MD = md;
        }

        public Borehole Borehole { get; private set; }
        public double MD { get; private set; }
    }
}

namespace Slb.Ocean.Petrel.DomainObject.Shapes
{
    /// <summary>
    /// A surface given as elevations on a regular XY lattice (spacing in both directions),
    /// interpolated bilinearly; NaN outside the lattice.
    /// </summary>
    public class Surface : DomainObject
    {
        private readonly Point2 origin;
        private readonly double spacing;
        private readonly double[,] heights;

        public Surface(string name, Point2 origin, double spacing, double[,] heights)
            : base(name, null)
        {
            this.origin = origin;
            this.spacing = spacing;
            this.heights = heights;
        }

        public double GetZ(Point2 point)
        {
            double u = (point.X - origin.X) / spacing, v = (point.Y - origin.Y) / spacing;
            int i = Math.Min((int)Math.Floor(u), heights.GetLength(0) - 2), j = Math.Min((int)Math.Floor(v), heights.GetLength(1) - 2);
            if (u < 0 || v < 0 || i < 0 || j < 0 || u > i + 1 || v > j + 1)
                return double.NaN;
            u -= i;
            v -= j;
            return (1 - u) * (1 - v) * heights[i, j] + u * (1 - v) * heights[i + 1, j] + (1 - u) * v * heights[i, j + 1] + u * v * heights[i + 1, j + 1];
        }
    }

    public class RegularHeightFieldSurface : Surface
    {
        public RegularHeightFieldSurface(string name, Point2 origin, double spacing, double[,] heights)
            : base(name, origin, spacing, heights)
        {
        }
    }
}
