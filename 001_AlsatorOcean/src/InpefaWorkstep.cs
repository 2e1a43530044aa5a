using System;
using System.Linq;
using Slb.Ocean.Petrel.Workflow;
using Slb.Ocean.Petrel.DomainObject.Well;
using Slb.Ocean.Petrel.DomainObject.Shapes;
using Slb.Ocean.Petrel;
using Slb.Ocean.Core;
using Slb.Ocean.Petrel.UI;
using System.Drawing;
using Slb.Ocean.Basics;
using Slb.Ocean.Petrel.DomainObject;
using Alsator.Properties;

namespace Alsator.Ocean
{
    /// <summary>
    /// This class is modelled on the Inpefa standalone tool.  In this case the 
    /// benefits of the Petrel interface are used to simplify the UI.  However,
    /// another benefit is the way in which workflows can be prepared that use
    /// the Inpefa functionality.
    /// </summary>
    internal class InpefaWorkstep : Workstep<InpefaWorkstep.Arguments>, IExecutorSource, IAppearance, IDescriptionSource
    {
        #region Protected methods necessary for Workstep base class

        /// <summary>
        /// Create an arguments package for this workstep.
        /// </summary>
        /// <returns>New arguments package for Inpefa tool.</returns>
        protected override Arguments CreateArgumentPackageCore()
        {
            return new Arguments();
        }

        /// <summary>
        /// Create a copy of the arguments of this workstep, so the state is saved.
        /// </summary>
        /// <param name="fromArgumentPackage">Arguments copied from.</param>
        /// <param name="toArgumentPackage">Arguments copied to.</param>
        protected override void CopyArgumentPackageCore(Arguments fromArgumentPackage, Arguments toArgumentPackage)
        {
            // Conveniently, provided by Petrel: copy descriptions that have been loaded into the workflow.
            DescribedArgumentsHelper.Copy(fromArgumentPackage, toArgumentPackage);
        }

        /// <summary>
        /// Unique id for this workstep.
        /// </summary>
        protected override string UniqueIdCore
        {
            get
            {
                // Saved workflows find this workstep by this id; changing it breaks existing
                // workflows.
                return "ea37379e-c855-4bbd-b767-6ba129c27b73";
            }
        }

        #endregion


        #region IExecutorSource Members

        public Slb.Ocean.Petrel.Workflow.Executor GetExecutor(object argumentPackage,
            WorkflowRuntimeContext workflowRuntimeContext)
        {
            // A package that is not an Arguments reaches the executor as null.
            return new Executor(argumentPackage as Arguments, workflowRuntimeContext);
        }

        #endregion


        #region Executor Class

        /// <summary>
        /// Executor class for workflow execution.  It performs no action of its own.
        /// </summary>
        public class Executor : Slb.Ocean.Petrel.Workflow.Executor
        {
            private Arguments args;
            private WorkflowRuntimeContext context;

            public Executor(Arguments args, WorkflowRuntimeContext context)
            {
                this.args = args;
                this.context = context;
            }

            /// <summary>
            /// Running the workstep in a workflow does nothing; the filtering is done from the UI.
            /// </summary>
            public override void ExecuteSimple()
            {
            }
        }
        #endregion


        #region Arguments Class
        /// <summary>
        /// Arguments for the Inpefa Petrel tool.  They will be states set in the UI and
        /// will have default (or saved) values when the Inpefa tool is opened..
        /// </summary>
        public class Arguments : DescribedArgumentsByReflection
        {
            #region Public static 'Enumerations'
            /// <summary>
            /// Integer codes held in TopLimitMode and BaseLimitMode; the values are stored with
            /// saved settings, so they must not be renumbered.
            /// </summary>
            public static class LimitMode
            {
                public const int LogTop = 0;
                public const int WellTop = 1;
                public const int DepthMD = 2;
            }

            /// <summary>
            /// Integer codes held in OutputMode; the values are stored and must stay fixed.
            /// </summary>
            public static class OutputModeSettings
            {
                public const int Auto = 0;
                public const int Existing = 1;
                public const int Name = 2;
            }
            #endregion

            // Set the default processing window length, but allow it to be overridden later.
            private double procWinLen = 3.0;

            /// <summary>
            /// The first Description argument is the stored key for the value; renaming it loses
            /// saved settings.
            /// </summary>
            [Description("inputWellLogVer", "Input well log")]
            public WellLogVersion InputWellLogVer { internal get; set; }
            [Description("outputMode", "Output mode")]
            public int OutputMode { internal get; set; }
            [Description("outputWellLogVer", "Output well log")]
            public WellLogVersion OutputWellLogVer { internal get; set; }
            [Description("outputName", "Output well log name")]
            public string OutputName { internal get; set; }
            [Description("topLimitMode", "Top limit mode")]
            public int TopLimitMode { internal get; set; }
            [Description("topHorizon", "Top limit well top")]
            public Horizon TopHorizon { internal get; set; }
            [Description("topSurface", "Top limit surface")]
            public Surface TopSurface { internal get; set; }
            [Description("topMD", "Top limit measured depth")]
            public double TopMD { internal get; set; }
            [Description("topInterval", "Interval added above top surface")]
            public double TopInterval { internal get; set; }
            [Description("baseLimitMode", "Base limit mode")]
            public int BaseLimitMode { internal get; set; }
            [Description("baseHorizon", "Base limit well top")]
            public Horizon BaseHorizon { internal get; set; }
            [Description("baseSurface", "Base limit surface")]
            public Surface BaseSurface { internal get; set; }
            [Description("baseMD", "Base limit measured depth")]
            public double BaseMD { internal get; set; }
            [Description("baseInterval", "Interval added below base surface")]
            public double BaseInterval { internal get; set; }
            [Description("procWinLen", "Processing Window Length")]
            public double ProcWinLen
            {
                internal get { return procWinLen; }
                set { procWinLen = value; }
            }
            [Description("overwrite", "Overwrite data without prompting")]
            public bool Overwrite { internal get; set; }
            /// <summary>
            /// Boreholes are not visible UI items.  They are set internally by the
            /// UI
            /// </summary>
            internal Borehole[] Boreholes { get; set; }
        }
        #endregion

        #region Implementation of IAppearance

        public event EventHandler<TextChangedEventArgs> TextChanged;

        protected void RaiseTextChanged()
        {
            if (TextChanged != null)
            {
                TextChanged(this, new TextChangedEventArgs(this));
            }
        }

        public string Text
        {
            get
            {
                return Description.Name;
            }
            // The setter stores nothing; it only raises TextChanged, because Text always comes
            // from the shared description.
            private set
            {
                RaiseTextChanged();
            }
        }

        public event EventHandler<ImageChangedEventArgs> ImageChanged;

        protected void RaiseImageChanged()
        {
            if (ImageChanged != null)
            {
                ImageChanged(this, new ImageChangedEventArgs(this));
            }
        }

        private Bitmap _iconImage;

        public Bitmap Image
        {
            get
            {
                if (_iconImage == null)
                {
                    // Created once and kept for the life of the workstep.
                    _iconImage = new Bitmap(Resources.inpefa_icon_16x16);
                }
                return _iconImage;
            }
        }
        /// <summary>
        /// Implement IDescriptionSource to provide a description for Petrel to work with.
        /// </summary>
        public IDescription Description
        {
            get { return InpefaWorkstepDescription.Instance; }
        }
        #endregion




        #region Nested classes


        /// <summary>
        /// Description of the Inpefa custom process.
        /// </summary>
        public class InpefaWorkstepDescription : IDescription
        {
            /// <summary>
            /// A single shared description, so every workstep reports the same name and text.
            /// </summary>
            private static InpefaWorkstepDescription instance = new InpefaWorkstepDescription();
            public static InpefaWorkstepDescription Instance
            {
                get
                {
                    return instance;
                }
            }

            public string Name
            {
                get { return GuiName; }
            }

            public string ShortDescription
            {
                get
                {
                    return "The INPEFA plug-in filters well logs to make stratigraphic events visible. " +
                        "This allows for better, faster and easier correlations.";
                }
            }

            public string Description
            {
                get
                {
                    return "The INPEFA plug-in filters well logs to make stratigraphic events visible. " +
                        "This allows for better, faster and easier correlations.";
                }
            }

        }


        /// <summary>
        /// Petrel requires the specification of a UI factory to allow the simple
        /// calling of all the GUI elements from the custom process workstep class.
        /// </summary>
        public class UIFactory : WorkflowEditorUIFactory
        {
            protected override System.Windows.Forms.Control CreateDialogUICore(
                Workstep workstep, object argumentPackage, WorkflowContext context)
            {
                // The casts throw if the editor passes another workstep or package type; the
                // factory is registered only for Arguments.
                return new InpefaWorkstepUI((InpefaWorkstep)workstep, (Arguments)argumentPackage, context);
            }
        }

        #endregion

        #region GuiName

        /// <summary>
        /// Get GuiName
        /// </summary>
        public static string GuiName
        {
            get
            {
                // Shared by the form title, the help entry and the workstep name, so it changes
                // all of them at once.
                return "INPEFA Log Transform";
            }
        }

        #endregion
    }
}
