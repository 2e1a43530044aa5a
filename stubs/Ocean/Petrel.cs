// Plain stand-in for the Petrel/Ocean host: the project, the host's services and registries, its
// message log, units, commands and the workflow framework. The example host and the tests fill and
// read these registries as Petrel would.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Slb.Ocean.Core;
using Slb.Ocean.Petrel.Commands;
using Slb.Ocean.Petrel.DomainObject;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.Workflow;
using Slb.Ocean.Units;

namespace Slb.Ocean.Petrel
{
    public static class PetrelProject
    {
        private static readonly ToggleWindows toggleWindows = new ToggleWindows();

        public static Project PrimaryProject { get; set; }

        public static ToggleWindows ToggleWindows
        {
            get { return toggleWindows; }
        }
    }

    /// <summary>
    /// The message log and the error box. Error boxes are shown only where the host sets
    /// ShowErrorBoxes; all messages are kept.
    /// </summary>
    public static class PetrelLogger
    {
        public static readonly List<string> ErrorBoxes = new List<string>();
        public static readonly List<string> OutputWindow = new List<string>();
        public static bool ShowErrorBoxes;

        public static void ErrorBox(string message)
        {
            ErrorBoxes.Add(message);
            if (ShowErrorBoxes)
                MessageBox.Show(message, "Petrel", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void InfoOutputWindow(string message)
        {
            OutputWindow.Add(message);
            Console.WriteLine(message);
        }
    }

    public static class WellKnownTemplates
    {
        public static class GeometricalGroup
        {
            private static readonly Template measuredDepth = new Template("Measured depth");

            public static Template MeasuredDepth
            {
                get { return measuredDepth; }
            }
        }
    }

    /// <summary>
    /// Lengths are held in metres and shown in the primary project's length unit (m or ft).
    /// </summary>
    public static class PetrelUnitSystem
    {
        private class Unit : IUnit, IUnitConverter
        {
            public double Factor;
            public string Symbol { get; set; }
            public string DisplaySymbol { get { return Symbol; } }

            public double Convert(double value)
            {
                return value * Factor;
            }
        }

        private static double MetresPerDisplayUnit()
        {
            return PetrelProject.PrimaryProject != null && PetrelProject.PrimaryProject.LengthUnit == "ft" ? 0.3048 : 1.0;
        }

        public static IUnit GetDisplayUnit(Template template)
        {
            return new Unit { Symbol = MetresPerDisplayUnit() == 1.0 ? "m" : "ft" };
        }

        public static IUnitConverter GetConverterToUI(Template template)
        {
            return new Unit { Factor = 1 / MetresPerDisplayUnit() };
        }

        public static IUnitConverter GetConverterFromUI(Template template)
        {
            return new Unit { Factor = MetresPerDisplayUnit() };
        }
    }

    public class WorkflowEditor
    {
        public readonly Dictionary<Type, WorkflowEditorUIFactory> UIFactories = new Dictionary<Type, WorkflowEditorUIFactory>();

        public void AddUIFactory<TArgumentPackage>(WorkflowEditorUIFactory factory)
        {
            UIFactories[typeof(TArgumentPackage)] = factory;
        }
    }

    public class CommandManager
    {
        public readonly Dictionary<string, ICommandHandler> Commands = new Dictionary<string, ICommandHandler>();

        public void CreateCommand(string id, ICommandHandler handler)
        {
            Commands.Add(id, handler);
        }
    }

    public class ProcessDiagram
    {
        public readonly Dictionary<WorkstepProcessWrapper, string> Processes = new Dictionary<WorkstepProcessWrapper, string>();

        public void Add(WorkstepProcessWrapper process, string folder)
        {
            Processes.Add(process, folder);
        }
    }

    public class HelpManager
    {
        public readonly List<Slb.Ocean.Petrel.HelpService.PluginHelpManifest> Manifests = new List<Slb.Ocean.Petrel.HelpService.PluginHelpManifest>();

        public void Add(Slb.Ocean.Petrel.HelpService.PluginHelpManifest manifest)
        {
            Manifests.Add(manifest);
        }
    }

    public class ConfigurationService
    {
        public readonly List<string> Configurations = new List<string>();

        public void AddConfiguration(string configuration)
        {
            Configurations.Add(configuration);
        }
    }

    /// <summary>The host's registries, which the host reads to offer what plug-ins add.</summary>
    public static class PetrelSystem
    {
        public static readonly WorkflowEditor WorkflowEditor = new WorkflowEditor();
        public static readonly CommandManager CommandManager = new CommandManager();
        public static readonly ProcessDiagram ProcessDiagram = new ProcessDiagram();
        public static readonly HelpManager HelpService = new HelpManager();
        public static readonly ConfigurationService ConfigurationService = new ConfigurationService();

        public static void ShowModeless(Form form)
        {
            form.Show();
        }
    }
}

namespace Slb.Ocean.Petrel.HelpService
{
    [Flags]
    public enum HelpTargets
    {
        None = 0,
        Petrel = 1,
        F1 = 2,
        ToolbarIcon = 4
    }

    public class PluginHelpManifest
    {
        private readonly Action action;

        public PluginHelpManifest(Action action)
        {
            this.action = action;
        }

        public string Text { get; set; }
        public HelpTargets HelpTargets { get; set; }
        public System.Drawing.Bitmap Image { get; set; }

        /// <summary>What the host does when the user asks for this help.</summary>
        public void Show()
        {
            action();
        }
    }
}

namespace Slb.Ocean.Petrel.Contexts
{
    public class Context
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetParameter(string name, object value)
        {
            parameters[name] = value;
        }

        public T GetParameter<T>(string name)
        {
            return (T)parameters[name];
        }
    }
}

namespace Slb.Ocean.Petrel.Commands
{
    public interface ICommandHandler
    {
        bool CanExecute(Slb.Ocean.Petrel.Contexts.Context context);
        void Execute(Slb.Ocean.Petrel.Contexts.Context context);
    }

    /// <summary>A command with an on/off state, shown by the host as a toggle button.</summary>
    public abstract class StateCommandHandler : ICommandHandler
    {
        public abstract bool CanExecute(Slb.Ocean.Petrel.Contexts.Context context);
        public abstract void Execute(Slb.Ocean.Petrel.Contexts.Context context);
        public abstract bool GetState(Slb.Ocean.Petrel.Contexts.Context context);
    }
}

namespace Slb.Ocean.Petrel.Workflow
{
    public abstract class Workstep
    {
        /// <summary>A new argument package, for a host that does not know the package's type.</summary>
        public abstract object CreateUntypedArgumentPackage();
    }

    public abstract class Workstep<TArgumentPackage> : Workstep
    {
        protected abstract TArgumentPackage CreateArgumentPackageCore();
        protected abstract void CopyArgumentPackageCore(TArgumentPackage fromArgumentPackage, TArgumentPackage toArgumentPackage);
        protected abstract string UniqueIdCore { get; }

        public TArgumentPackage CreateArgumentPackage()
        {
            return CreateArgumentPackageCore();
        }

        public override object CreateUntypedArgumentPackage()
        {
            return CreateArgumentPackageCore();
        }

        public void CopyArgumentPackage(TArgumentPackage fromArgumentPackage, TArgumentPackage toArgumentPackage)
        {
            CopyArgumentPackageCore(fromArgumentPackage, toArgumentPackage);
        }

        public string UniqueId
        {
            get { return UniqueIdCore; }
        }
    }

    public class WorkflowRuntimeContext
    {
    }

    public abstract class Executor
    {
        public abstract void ExecuteSimple();
    }

    public interface IExecutorSource
    {
        Executor GetExecutor(object argumentPackage, WorkflowRuntimeContext workflowRuntimeContext);
    }

    /// <summary>Names an argument of a workstep: the key it is saved under and its text.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; private set; }
        public string Text { get; private set; }
    }

    /// <summary>Arguments described by their [Description] properties.</summary>
    public abstract class DescribedArgumentsByReflection
    {
        internal IEnumerable<PropertyInfo> DescribedProperties()
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (property.IsDefined(typeof(DescriptionAttribute), true))
                    yield return property;
        }
    }

    public static class DescribedArgumentsHelper
    {
        /// <summary>Copies every described argument.</summary>
        public static void Copy(DescribedArgumentsByReflection from, DescribedArgumentsByReflection to)
        {
            foreach (PropertyInfo property in from.DescribedProperties())
                property.SetValue(to, property.GetValue(from, null), null);
        }
    }

    public class WorkflowContext
    {
        public class ArgumentPackageChangedEventArgs : EventArgs
        {
        }

        public event EventHandler<ArgumentPackageChangedEventArgs> ArgumentPackageChanged;

        public void OnArgumentPackageChanged(object sender, ArgumentPackageChangedEventArgs e)
        {
            if (ArgumentPackageChanged != null)
                ArgumentPackageChanged(sender, e);
        }
    }

    public abstract class WorkflowEditorUIFactory
    {
        protected abstract Control CreateDialogUICore(Workstep workstep, object argumentPackage, WorkflowContext context);

        public Control CreateDialogUI(Workstep workstep, object argumentPackage, WorkflowContext context)
        {
            return CreateDialogUICore(workstep, argumentPackage, context);
        }
    }

    /// <summary>A workstep offered as a process, with the window modes it works in.</summary>
    public class WorkstepProcessWrapper
    {
        public WorkstepProcessWrapper(Workstep workstep)
        {
            Workstep = workstep;
        }

        public Workstep Workstep { get; private set; }

        protected virtual IEnumerable<WindowMode> WindowModesCore
        {
            get { return new WindowMode[0]; }
        }

        public IEnumerable<WindowMode> WindowModes
        {
            get { return WindowModesCore; }
        }
    }
}
