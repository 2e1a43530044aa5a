using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Slb.Ocean.Core;
using Slb.Ocean.Geometry;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.Commands;
using Slb.Ocean.Petrel.Contexts;
using Slb.Ocean.Petrel.DomainObject;
using Slb.Ocean.Petrel.DomainObject.Well;
using Slb.Ocean.Petrel.HelpService;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.Workflow;

// Example: does the Petrel host's part for the INPEFA plug-in. It opens a project with the wells and
// the log of a file (one line per sample: well,MD,value; the log is named after the file), loads the
// plug-in, shows a toggle button for each command of the ribbon configurations, a button for each
// help entry and for each process of the process diagram, and the project's objects to drag into the
// plug-in's window.
// OceanHost <log file> [m|ft]
static class OceanHost
{
    [STAThread]
    static void Main(string[] args)
    {
        PetrelProject.PrimaryProject = OpenProject(args[0], args.Length > 1 ? args[1] : "m");
        PetrelLogger.ShowErrorBoxes = true;

        Plugin plugin = new Alsator.Ocean.InpefaPlugin();
        List<IModule> modules = plugin.Modules.Select(m => (IModule)Activator.CreateInstance(m.ModuleType)).ToList();
        modules.ForEach(m => m.Initialize());
        modules.ForEach(m => m.Integrate());
        modules.ForEach(m => m.IntegratePresentation());

        Form main = new Form { Text = "Petrel (example host): " + plugin.Name, ClientSize = new Size(420, 320) };
        FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        foreach (XElement button in PetrelSystem.ConfigurationService.Configurations.SelectMany(c => XDocument.Parse(c).Descendants("ToggleButton")))
            ribbon.Controls.Add(ToggleButton((string)button.Attribute("Text"), (StateCommandHandler)PetrelSystem.CommandManager.Commands[(string)button.Attribute("Command")]));
        foreach (PluginHelpManifest manifest in PetrelSystem.HelpService.Manifests)
        {
            PluginHelpManifest help = manifest;
            Button button = new Button { Text = "Help: " + help.Text, AutoSize = true };
            button.Click += delegate { help.Show(); };
            ribbon.Controls.Add(button);
        }
        ToolTip tips = new ToolTip { ShowAlways = true };
        foreach (KeyValuePair<WorkstepProcessWrapper, string> process in PetrelSystem.ProcessDiagram.Processes)
            ribbon.Controls.Add(ProcessButton(process.Key, process.Value, tips));
        main.Controls.Add(InputTree());
        main.Controls.Add(ribbon);
        main.FormClosed += delegate
        {
            modules.ForEach(m => m.Disintegrate());
            modules.ForEach(m => m.Dispose());
        };
        Application.Run(main);
    }

    static Project OpenProject(string logFile, string lengthUnit)
    {
        Project project = new Project(Path.GetFileNameWithoutExtension(logFile) + " project", lengthUnit);
        WellRoot wells = WellRoot.Get(project);
        var samples = File.ReadAllLines(logFile).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(','))
            .Select(f => new { Well = f[0].Trim(), MD = double.Parse(f[1], CultureInfo.InvariantCulture), Value = float.Parse(f[2], CultureInfo.InvariantCulture) });
        using (ITransaction transaction = DataManager.NewTransaction())
        {
            transaction.Lock(wells);
            string name = Path.GetFileNameWithoutExtension(logFile);
            WellLogVersion version = wells.LogVersionCollection.CreateWellLogVersion(name, new Template(name));
            foreach (var well in samples.GroupBy(s => s.Well))
            {
                Borehole borehole = wells.BoreholeCollection.CreateBorehole(well.Key, new Point2(0, 0), 0, well.Max(s => s.MD));
                borehole.Logs.CreateWellLog(version).Samples = well.Select(s => new WellLogSample(s.MD, s.Value)).ToArray();
            }
            transaction.Commit();
        }
        return project;
    }

    /// <summary>A ribbon toggle: runs the command with the button's state and follows the command's state.</summary>
    static CheckBox ToggleButton(string text, StateCommandHandler handler)
    {
        CheckBox button = new CheckBox { Text = text, Appearance = Appearance.Button, AutoSize = true };
        bool following = false;
        button.CheckedChanged += delegate
        {
            if (following)
                return;
            Context context = new Context();
            context.SetParameter("Parameters.State", button.Checked);
            handler.Execute(context);
        };
        Timer timer = new Timer { Interval = 300 };
        timer.Tick += delegate
        {
            following = true;
            button.Checked = handler.GetState(new Context());
            following = false;
        };
        timer.Start();
        return button;
    }

    /// <summary>
    /// A process of the process diagram, as the Processes pane offers it: opens the control that the
    /// workflow editor's UI factory creates for a new argument package, with the window modes that
    /// the host would offer while the process is open.
    /// </summary>
    static Button ProcessButton(WorkstepProcessWrapper process, string folder, ToolTip tips)
    {
        IAppearance appearance = (IAppearance)process.Workstep;
        Button button = new Button { Text = folder + ": " + appearance.Text, Image = appearance.Image, TextImageRelation = TextImageRelation.ImageBeforeText, AutoSize = true };
        tips.SetToolTip(button, ((IDescriptionSource)process.Workstep).Description.ShortDescription);
        button.Click += delegate
        {
            object arguments = process.Workstep.CreateUntypedArgumentPackage();
            Control ui = PetrelSystem.WorkflowEditor.UIFactories[arguments.GetType()].CreateDialogUI(process.Workstep, arguments, new WorkflowContext());
            Label modes = new Label { Text = "Window modes: " + string.Join(", ", process.WindowModes.Select(m => m.Name)), Dock = DockStyle.Bottom };
            Form dialog = new Form { Text = appearance.Text };
            dialog.Controls.Add(ui);
            dialog.Controls.Add(modes);
            dialog.ClientSize = new Size(ui.Width, ui.Height + modes.Height);
            dialog.Show();
        };
        return button;
    }

    /// <summary>The input tree: the project's objects, dragged into the plug-in's drop boxes.</summary>
    static ListBox InputTree()
    {
        WellRoot wells = WellRoot.Get(PetrelProject.PrimaryProject);
        ListBox tree = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };
        tree.Items.AddRange(wells.LogVersionCollection.WellLogVersions.ToArray());
        foreach (Borehole borehole in wells.BoreholeCollection)
        {
            tree.Items.Add(borehole);
            tree.Items.AddRange(borehole.Logs.WellLogs.ToArray());
        }
        tree.Format += (sender, e) =>
        {
            if (e.ListItem is WellLog)
                e.Value = "    " + e.Value;
        };
        tree.MouseDown += delegate
        {
            if (tree.SelectedItem == null)
                return;
            DataObject data = new DataObject();
            data.SetData(typeof(object), tree.SelectedItem);
            tree.DoDragDrop(data, DragDropEffects.All);
        };
        return tree;
    }
}
