using System;
using System.Collections.Generic;
using System.Linq;
using Slb.Ocean.Core;
using Slb.Ocean.Geometry;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.DomainObject;
using Slb.Ocean.Petrel.DomainObject.Shapes;
using Slb.Ocean.Petrel.DomainObject.Well;
using WibuApiCplusCli;

namespace Alsator
{
    /// <summary>
    /// The INPEFA log transform: in each selected borehole the input log between the limits is
    /// whitened by Burg's prediction error filter, and the running sum of the prediction errors,
    /// scaled to -1..+1, is written to the output log. Depths and lengths are in metres (MD).
    /// </summary>
    class InpefaEngine
    {
        /// <summary>
        /// The plug-in's licence in the CodeMeter runtime, and the feature map bit of the deviation
        /// feature.
        /// </summary>
        public const uint LicenceFirmCode = Alsator.Wibu.InternetSoftwareActivation.ALSATOR_CM_ACT_FIRM_CODE;
        public const uint LicenceProductCode = 1101;
        private const uint DeviationFeature = 0x2;

        /// <summary>
        /// The modes use the codes of InpefaWorkstep.Arguments.LimitMode and OutputModeSettings.
        /// </summary>
        public class Arguments
        {
            public WellLogVersion InputWellLogVer;
            public int OutputMode;
            public WellLogVersion OutputWellLogVer;
            public string OutputName;
            public int TopLimitMode;
            public Horizon TopHorizon;
            public Surface TopSurface;
            public double TopMD;
            public double TopInterval;
            public int BaseLimitMode;
            public Horizon BaseHorizon;
            public Surface BaseSurface;
            public double BaseMD;
            public double BaseInterval;
            public double ProcWinLen;
            public bool Overwrite;
            public Borehole[] Boreholes;
        }

        /// <summary>
        /// A message for the user, shown as it is.
        /// </summary>
        public class UserMessageException : Exception
        {
            public UserMessageException(string msg)
                : base(msg)
            {
            }
        }

        /// <summary>
        /// Obtains the plug-in's licence from the licence runtime, which throws when it is refused,
        /// and tells whether the deviation feature is licensed too.
        /// </summary>
        public bool IsDeviationFeatureLicensed
        {
            get
            {
                WupiLicenceInfo licence = WupiEngine.AllocateLicence(LicenceFirmCode, LicenceProductCode);
                return (licence.WibuLicenceInfo.FeatureMap & DeviationFeature) != 0;
            }
        }

        /// <summary>
        /// True when a selected borehole already holds samples in a log of the output version.
        /// </summary>
        public bool CheckForOverwrites(Arguments args)
        {
            WellLogVersion outputVersion = FindOutputVersion(args);
            if (outputVersion == null || args.Boreholes == null)
                return false;
            foreach (Borehole borehole in args.Boreholes)
            {
                WellLog log = FindLog(borehole, outputVersion);
                if (log != null && log.SampleCount > 0)
                    return true;
            }
            return false;
        }

        public void RunWithArguments(Arguments args)
        {
            List<string> reasons = new List<string>();
            int processed = 0;
            WellLogVersion outputVersion = null;
            using (ITransaction transaction = DataManager.NewTransaction())
            {
                foreach (Borehole borehole in args.Boreholes)
                {
                    string reason;
                    WellLogSample[] output = Compute(borehole, args, out reason);
                    if (output == null)
                    {
                        reason = string.Format("INPEFA: borehole '{0}' skipped: {1}", borehole.Name, reason);
                        PetrelLogger.InfoOutputWindow(reason);
                        reasons.Add(reason);
                        continue;
                    }

                    if (outputVersion == null)
                        outputVersion = FindOutputVersion(args) ?? CreateOutputVersion(args, transaction);
                    WellLog log = FindLog(borehole, outputVersion);
                    if (log == null)
                    {
                        transaction.Lock(borehole);
                        log = borehole.Logs.CreateWellLog(outputVersion);
                    }
                    transaction.Lock(log);
                    log.Samples = output;
                    processed++;
                }
                transaction.Commit();
            }

            if (processed == 0)
                throw new UserMessageException("No borehole could be processed.\n" + string.Join("\n", reasons.ToArray()));
        }

        /// <summary>
        /// The INPEFA samples of one borehole, or null with the reason when it is skipped.
        /// </summary>
        private WellLogSample[] Compute(Borehole borehole, Arguments args, out string reason)
        {
            WellLog input = FindLog(borehole, args.InputWellLogVer);
            if (input == null)
            {
                reason = "it has no log of '" + args.InputWellLogVer.Name + "'.";
                return null;
            }
            WellLogSample[] defined = input.Samples.Where(s => !float.IsNaN(s.Value)).OrderBy(s => s.MD).ToArray();
            if (defined.Length == 0)
            {
                reason = "its log has no defined samples.";
                return null;
            }

            double top = Limit(borehole, args.TopLimitMode, args.TopHorizon, args.TopSurface, args.TopMD, defined[0].MD, "top", out reason);
            if (double.IsNaN(top))
                return null;
            double bottom = Limit(borehole, args.BaseLimitMode, args.BaseHorizon, args.BaseSurface, args.BaseMD, defined[defined.Length - 1].MD, "base", out reason);
            if (double.IsNaN(bottom))
                return null;
            if (args.TopLimitMode != Ocean.InpefaWorkstep.Arguments.LimitMode.LogTop)
                top -= args.TopInterval;
            if (args.BaseLimitMode != Ocean.InpefaWorkstep.Arguments.LimitMode.LogTop)
                bottom += args.BaseInterval;

            WellLogSample[] interval = defined.Where(s => s.MD >= top && s.MD <= bottom).ToArray();
            int order = interval.Length < 2 ? 1 : FilterOrder(interval[interval.Length - 1].MD - interval[0].MD, interval.Length, args.ProcWinLen);
            if (interval.Length < order + 2)
            {
                reason = string.Format("{0} samples between MD {1} and {2} are too few for a processing window of {3} samples.",
                    interval.Length, top, bottom, order);
                return null;
            }

            double[] inpefa = Inpefa(interval.Select(s => (double)s.Value).ToArray(), order);
            WellLogSample[] output = new WellLogSample[interval.Length];
            for (int i = 0; i < interval.Length; i++)
                output[i] = new WellLogSample(interval[i].MD, (float)inpefa[i]);
            reason = null;
            return output;
        }

        /// <summary>
        /// The MD of a limit: the log's own end in LogTop mode, the borehole's marker of the well top
        /// or its crossing with the surface in WellTop mode, or the given depth. NaN, with the reason,
        /// when the borehole has no such marker or does not reach the surface.
        /// </summary>
        private static double Limit(Borehole borehole, int mode, Horizon horizon, Surface surface, double md, double logEnd, string name, out string reason)
        {
            reason = null;
            if (mode == Ocean.InpefaWorkstep.Arguments.LimitMode.LogTop)
                return logEnd;
            if (mode == Ocean.InpefaWorkstep.Arguments.LimitMode.DepthMD)
                return md;
            if (horizon != null)
            {
                Marker marker = horizon.Markers.FirstOrDefault(m => m.Borehole == borehole);
                if (marker != null)
                    return marker.MD;
                reason = string.Format("it has no marker of the {0} well top '{1}'.", name, horizon.Name);
                return double.NaN;
            }
            double crossing = SurfaceCrossing(borehole, surface);
            if (double.IsNaN(crossing))
                reason = string.Format("it does not reach the {0} surface '{1}'.", name, surface.Name);
            return crossing;
        }

        /// <summary>
        /// The first MD at which the trajectory passes through the surface, searched from MD 0 to the
        /// borehole's deepest MD; NaN when it does not.
        /// </summary>
        private static double SurfaceCrossing(Borehole borehole, Surface surface)
        {
            const int steps = 1000;
            double end = borehole.MDRange.Max;
            double prevMD = 0, prev = HeightAbove(borehole, surface, 0);
            for (int i = 1; i <= steps; i++)
            {
                double md = end * i / steps;
                double cur = HeightAbove(borehole, surface, md);
                if (!double.IsNaN(prev) && !double.IsNaN(cur) && (prev >= 0) != (cur >= 0))
                {
                    double lo = prevMD, hi = md;
                    for (int j = 0; j < 50; j++)
                    {
                        double mid = (lo + hi) / 2;
                        if ((HeightAbove(borehole, surface, mid) >= 0) == (prev >= 0))
                            lo = mid;
                        else
                            hi = mid;
                    }
                    return (lo + hi) / 2;
                }
                prevMD = md;
                prev = cur;
            }
            return double.NaN;
        }

        private static double HeightAbove(Borehole borehole, Surface surface, double md)
        {
            Point3 point = borehole.Transform(Domain.MD, md);
            return point.Z - surface.GetZ(new Point2(point.X, point.Y));
        }

        /// <summary>
        /// The number of sample steps in the processing window, from the mean sample step; at least 1.
        /// </summary>
        internal static int FilterOrder(double length, int samples, double procWinLen)
        {
            double step = length / (samples - 1);
            return Math.Max(1, (int)Math.Round(procWinLen / step));
        }

        /// <summary>
        /// The running sum of the prediction errors of the mean-free sequence, scaled by its largest
        /// absolute value.
        /// </summary>
        internal static double[] Inpefa(double[] values, int order)
        {
            double mean = values.Average();
            double[] errors = PredictionErrors(values.Select(v => v - mean).ToArray(), order);
            double[] sum = new double[errors.Length];
            double running = 0, largest = 0;
            for (int i = 0; i < errors.Length; i++)
            {
                running += errors[i];
                sum[i] = running;
                largest = Math.Max(largest, Math.Abs(running));
            }
            if (largest > 0)
                for (int i = 0; i < sum.Length; i++)
                    sum[i] /= largest;
            return sum;
        }

        /// <summary>
        /// Burg's maximum-entropy estimate of the prediction error filter of the given order: the
        /// final forward prediction errors. The first order samples have none and are 0.
        /// </summary>
        internal static double[] PredictionErrors(double[] x, int order)
        {
            int n = x.Length;
            double[] forward = (double[])x.Clone();
            double[] backward = (double[])x.Clone();
            for (int m = 1; m <= order; m++)
            {
                double num = 0, den = 0;
                for (int i = m; i < n; i++)
                {
                    num += forward[i] * backward[i - 1];
                    den += forward[i] * forward[i] + backward[i - 1] * backward[i - 1];
                }
                double k = den > 0 ? -2 * num / den : 0;
                for (int i = n - 1; i >= m; i--)
                {
                    double f = forward[i] + k * backward[i - 1];
                    backward[i] = backward[i - 1] + k * forward[i];
                    forward[i] = f;
                }
            }
            for (int i = 0; i < order && i < n; i++)
                forward[i] = 0;
            return forward;
        }

        private WellLogVersion FindOutputVersion(Arguments args)
        {
            if (args.OutputMode == Ocean.InpefaWorkstep.Arguments.OutputModeSettings.Existing)
                return args.OutputWellLogVer;
            string name = OutputName(args);
            return WellRoot.Get(PetrelProject.PrimaryProject).LogVersionCollection.WellLogVersions.FirstOrDefault(v => v.Name == name);
        }

        private WellLogVersion CreateOutputVersion(Arguments args, ITransaction transaction)
        {
            WellLogVersionCollection versions = WellRoot.Get(PetrelProject.PrimaryProject).LogVersionCollection;
            transaction.Lock(versions);
            return versions.CreateWellLogVersion(OutputName(args), args.InputWellLogVer.Template);
        }

        private static string OutputName(Arguments args)
        {
            return args.OutputMode == Ocean.InpefaWorkstep.Arguments.OutputModeSettings.Auto ? args.InputWellLogVer.Name + " INPEFA" : args.OutputName;
        }

        private static WellLog FindLog(Borehole borehole, WellLogVersion version)
        {
            return borehole.Logs.WellLogs.FirstOrDefault(l => l.WellLogVersion == version);
        }
    }
}
