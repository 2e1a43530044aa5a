/*
 * Drives the Petrel plug-in against a test project: module registration and teardown, the command
 * that toggles the INPEFA window, the workstep dialog's validation and run, the drop box and the
 * licence paths. Private fields and methods of the UI are reached through reflection with the
 * Field and Call helpers, so the tests depend on those member names. Window builds a dialog for a
 * set of checked wells and hosts it in a shown form, so the controls behave as on screen. Error
 * boxes are read back through PetrelLogger.ErrorBoxes, and licence tests point the licensor at the
 * Gateway helper first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Alsator.Ocean;
using Slb.Ocean.Core;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.Contexts;
using Slb.Ocean.Petrel.DomainObject.Shapes;
using Slb.Ocean.Petrel.DomainObject.Well;
using Slb.Ocean.Petrel.HelpService;
using Slb.Ocean.Petrel.UI.WellSection;
using Slb.Ocean.Petrel.Workflow;
using Xunit;

public class PluginTests
{
    static T Field<T>(object obj, string name)
    {
        // Looks up only non-public instance fields declared on the object's runtime type; a
        // missing name makes GetField return null, and the call then fails.
        return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
    }

    static object Call(object obj, string name, params object[] args)
    {
        try
        {
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
        }
        catch (TargetInvocationException ex)
        {
            // Rethrows the exception thrown inside the method, so Assert.Throws sees, for example,
            // UserMessageException instead of the reflection wrapper.
            throw ex.InnerException;
        }
    }

    static Context State(bool on)
    {
        Context context = new Context();
        // GetState and Execute read the requested toggle state from this parameter.
        context.SetParameter("Parameters.State", on);
        return context;
    }

    [Fact]
    public void ModuleRegistersItsPartsAndDisintegrateDetachesItsHandler()
    {
        InpefaModule module = new InpefaModule();
        module.Initialize();
        // Integrate and IntegratePresentation follow Initialize in this order; the asserts below
        // expect every part to be registered afterwards.
        module.Integrate();
        module.IntegratePresentation();

        Assert.IsType<InpefaCommandHandler>(PetrelSystem.CommandManager.Commands["Alsator.Ocean.InpefaCommand"]);
        Assert.IsType<InpefaWorkstep.UIFactory>(PetrelSystem.WorkflowEditor.UIFactories[typeof(InpefaWorkstep.Arguments)]);
        WorkstepProcessWrapper process = PetrelSystem.ProcessDiagram.Processes.Single(p => p.Value == "ALSATOR").Key;
        Assert.IsType<InteractiveWorkstepProcessWrapper>(process);
        PetrelProject.ToggleWindows.Active = new WellSectionWindow();
        // Window modes depend on the active toggle window: 11 with a well section window and 5
        // with none, and PickSelect comes first.
        Assert.Equal(11, process.WindowModes.Count());
        Assert.Contains(Slb.Ocean.Petrel.UI.WellSection.WellKnownWindowModes.CreateEditMarkers, process.WindowModes);
        PetrelProject.ToggleWindows.Active = null;
        Assert.Equal(Slb.Ocean.Petrel.UI.WellKnownWindowModes.PickSelect, process.WindowModes.First());
        Assert.Equal(5, process.WindowModes.Count());
        XElement toggle = PetrelSystem.ConfigurationService.Configurations.SelectMany(c => XDocument.Parse(c).Descendants("ToggleButton")).Single();
        Assert.Equal("Alsator.Ocean.InpefaCommand", (string)toggle.Attribute("Command"));

        PluginHelpManifest manifest = PetrelSystem.HelpService.Manifests.Single();
        Assert.Equal("INPEFA Log Transform", manifest.Text);
        Assert.Equal(HelpTargets.Petrel | HelpTargets.F1 | HelpTargets.ToolbarIcon, manifest.HelpTargets);
        string page = Path.Combine(Path.GetDirectoryName(typeof(InpefaModule).Assembly.Location), "documentation", "inpefa_documentation.htm");
        Assert.True(File.Exists(page));
        // The page is moved away so Show fails to find it, and the finally block restores it so
        // later tests still find the file.
        File.Move(page, page + ".away");
        try
        {
            manifest.Show();
        }
        finally
        {
            File.Move(page + ".away", page);
        }
        Assert.Equal("INPEFA Log Transform plug-in:\n\nCould not display the documentation.", PetrelLogger.ErrorBoxes.Last());

        // Reads the backing delegate of the Closed event; when nobody is subscribed it is null, so
        // an empty delegate stands in and GetInvocationList still works.
        Func<bool> attached = () => ((Delegate)typeof(WorkspaceEvents).GetField("Closed", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(DataManager.WorkspaceEvents) ?? (Action)delegate { }).GetInvocationList().Any(d => d.Target == module);
        Assert.True(attached());
        module.Disintegrate();
        module.Dispose();
        // After Disintegrate and Dispose, no handler targeting the module remains on Closed.
        Assert.False(attached());
    }

    [Fact]
    public void CommandTogglesTheWindowWhichResetsAfterCancelAndRebuildsAfterWorkspaceClose()
    {
        TestProject project = new TestProject();
        Borehole well = project.Well("W1", 1000, 0.5, new double[] { 1, 2, 3 });
        InpefaCommandHandler handler = new InpefaCommandHandler();
        handler.Execute(State(true));
        InpefaForm form = Field<InpefaForm>(handler, "form");
        Assert.True(handler.GetState(State(true)));
        Control ui = form.InpefaControl;
        Assert.Equal(new[] { "Input", "Settings", "About" }, Field<TabControl>(ui, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Text));
        Assert.Equal("W1", Field<TreeView>(ui, "wellTreePCT").Nodes.Cast<TreeNode>().Single().Text);
        // Version and licence labels are filled when the window is built, before any licence is
        // requested.
        Assert.StartsWith("Version 2014.1.", Field<Label>(ui, "versionLB").Text);
        Assert.Equal("Licence unallocated", Field<Label>(ui, "licenseStatusLB").Text);

        handler.Execute(State(false));
        Assert.False(handler.GetState(State(false)));
        handler.Execute(State(true));
        Field<TextBox>(ui, "procWinLenTB").Text = "7";
        // Cancel hides the window and discards edits, so the next Execute shows the window length
        // back at 3 rather than 7.
        Field<Button>(ui, "cancelPB").PerformClick();
        Assert.False(form.Visible);
        handler.Execute(State(true));
        Assert.Equal("3", Field<TextBox>(ui, "procWinLenTB").Text);

        // Closing the workspace disposes the hosted control and turns the toggle state off; the
        // next Execute builds a new control.
        DataManager.CloseWorkspace();
        Assert.True(ui.IsDisposed);
        Assert.False(handler.GetState(State(true)));
        handler.Execute(State(true));
        Assert.NotSame(ui, form.InpefaControl);
        Assert.True(handler.GetState(State(true)));
        form.Dispose();
    }

    static InpefaWorkstepUI Window(TestProject project, InpefaWorkstep.Arguments args, params Borehole[] checkedWells)
    {
        // Set before the dialog is built, because the constructor checks the tree nodes of the
        // wells in these arguments.
        args.Boreholes = checkedWells;
        InpefaWorkstepUI ui = new InpefaWorkstepUI(new InpefaWorkstep(), args, null);
        Field<DropBox>(ui, "inputDB").Obj = project.GR;
        Form form = new Form();
        // Hosting the control in a shown form gives it a handle, which PerformClick and checked
        // tree nodes need.
        form.Controls.Add(ui);
        form.Show();
        return ui;
    }

    [Fact]
    public void ApplyRefusesWithTheLicenceMessageAndWritesNoLog()
    {
        // With the licensor pointed at the test gateway, the licence request is refused, and Apply
        // must stop before writing the output log.
        Gateway.PointLicensorHere();
        TestProject project = new TestProject();
        double[] innovations;
        Borehole well = project.Well("W1", 1000, 0.5, TestProject.AR1(40, 0.5, 2, out innovations));
        InpefaWorkstepUI ui = Window(project, new InpefaWorkstep.Arguments(), well);
        Field<Button>(ui, "applyPB").PerformClick();
        Assert.StartsWith("INPEFA Log Transform plug-in:\n\nNo licence is available for this plug-in.\n\nDetails: WUPI: the licence was refused", PetrelLogger.ErrorBoxes.Last());
        Assert.Null(TestProject.Log(well, "GR INPEFA"));
        Assert.Equal("Licence unallocated", Field<Label>(ui, "licenseStatusLB").Text);
    }

    [Fact]
    public void RegisterStartsTheLicensorWizard()
    {
        Gateway.PointLicensorHere();
        InpefaWorkstepUI ui = Window(new TestProject(), new InpefaWorkstep.Arguments());
        // Tab 2 is About, where the register button sits.
        Field<TabControl>(ui, "tabControl1").SelectedIndex = 2;
        Field<Button>(ui, "registerPB").PerformClick();
        string pid = null;
        // Polls at most 100 times at 100 ms, about ten seconds, for a process whose command line
        // shows the licensor started in a GUI session.
        for (int i = 0; i < 100 && pid == null; i++, System.Threading.Thread.Sleep(100))
            pid = Directory.GetDirectories("/proc").Select(Path.GetFileName).FirstOrDefault(p => p.All(char.IsDigit)
                && File.Exists("/proc/" + p + "/cmdline") && File.ReadAllText("/proc/" + p + "/cmdline").Contains("InpefaPluginLicensor.exe\0/commander:gui\0/session:"));
        Assert.NotNull(pid);
        // The wizard is killed so it does not stay open after the test.
        System.Diagnostics.Process.GetProcessById(int.Parse(pid)).Kill();
    }

    [Fact]
    public void BehindTheLicenceTheWindowTransformsAWellAndNotifiesTheWorkflow()
    {
        TestProject project = new TestProject();
        double[] innovations;
        Borehole well = project.Well("W1", 1000, 0.5, TestProject.AR1(40, 0.5, 2, out innovations));
        Borehole other = project.Well("W2", 1000, 0.5, TestProject.AR1(40, 0.5, 3, out innovations));
        InpefaWorkstep.Arguments args = new InpefaWorkstep.Arguments();
        WorkflowContext context = new WorkflowContext();
        int notified = 0;
        context.ArgumentPackageChanged += delegate { notified++; };
        InpefaWorkstepUI ui = (InpefaWorkstepUI)new InpefaWorkstep.UIFactory().CreateDialogUI(new InpefaWorkstep(), args, context);
        Field<DropBox>(ui, "inputDB").Obj = TestProject.Log(well, "GR");
        // Output mode index 2 writes to a new log named by outputTB, and top limit mode 2 takes
        // the top as the measured depth typed in topMDTB.
        Field<ComboBox>(ui, "outputCB").SelectedIndex = 2;
        Field<TextBox>(ui, "outputTB").Text = "GR whitened";
        Field<ComboBox>(ui, "topLimitModeCB").SelectedIndex = 2;
        Field<TextBox>(ui, "topMDTB").Text = "1005";
        Field<TreeView>(ui, "wellTreePCT").Nodes[0].Checked = true;
        Call(ui, "CheckArgsAndRun");

        WellLogSample[] output = TestProject.Log(well, "GR whitened").Samples.ToArray();
        // The well has 40 samples every 0.5 from 1000, that is 1000 to 1019.5; the top limit at
        // 1005 cuts the start, so output runs from 1005 to 1019.5.
        Assert.Equal(1005.0, output[0].MD);
        Assert.Equal(1019.5, output.Last().MD);
        Assert.Null(TestProject.Log(other, "GR whitened"));
        // The workflow is notified once for the run, and the arguments are written back with the
        // input log version and the one checked well.
        Assert.Equal(1, notified);
        Assert.Same(project.GR, args.InputWellLogVer);
        Assert.Equal(new[] { well }, args.Boreholes);
    }

    [Fact]
    public void EachFieldRuleIsAUserMessage()
    {
        TestProject project = new TestProject();
        Borehole well = project.Well("W1", 1000, 0.5, new double[] { 1, 2, 3 });
        // Each setup breaks one rule and is paired by index with the message in messages, so both
        // arrays must keep the same order.
        Action<InpefaWorkstepUI>[] setups =
        {
            ui => Field<DropBox>(ui, "inputDB").Obj = null,
            ui =>
            {
                // The version is created and then deleted after being dropped, leaving the drop
                // box holding a deleted object.
                WellLogVersion old = project.Change(() => project.Wells.LogVersionCollection.CreateWellLogVersion("Old", project.GR.Template));
                Field<DropBox>(ui, "inputDB").Obj = old;
                old.Delete();
            },
            ui => Field<ComboBox>(ui, "outputCB").SelectedIndex = 1,
            ui => Field<ComboBox>(ui, "outputCB").SelectedIndex = 2,
            ui => Field<TreeView>(ui, "wellTreePCT").Nodes[0].Checked = false,
            ui => Field<ComboBox>(ui, "topLimitModeCB").SelectedIndex = 1,
            ui => { Field<ComboBox>(ui, "baseLimitModeCB").SelectedIndex = 2; Field<TextBox>(ui, "baseIntervalTB").Text = "x"; },
            ui => { Field<ComboBox>(ui, "topLimitModeCB").SelectedIndex = 2; Field<TextBox>(ui, "topMDTB").Text = ""; },
            ui => { Field<ComboBox>(ui, "topLimitModeCB").SelectedIndex = 2; Field<ComboBox>(ui, "baseLimitModeCB").SelectedIndex = 2;
                    Field<TextBox>(ui, "topMDTB").Text = "1100"; Field<TextBox>(ui, "baseMDTB").Text = "1000"; },
            ui => Field<TextBox>(ui, "procWinLenTB").Text = "three",
            ui => Field<TextBox>(ui, "procWinLenTB").Text = "0",
        };
        string[] messages =
        {
            "Input well log not set correctly.",
            "Selected input log is bad (has it been deleted?).",
            "Output well log not set correctly.",
            "Output log name is not set.",
            "No wells have been selected. Select wells to process from the tree.",
            "The top limit surface or well top is not set.",
            "Base limit interval set incorrectly.",
            "Top limit depth set incorrectly.",
            "Base limit depth must be below top limit depth.",
            "Processing window length set incorrectly.",
            "The processing window length must be greater than zero.",
        };
        for (int i = 0; i < setups.Length; i++)
        {
            // Every case gets a fresh dialog, so a setup never inherits the change made by an
            // earlier one.
            InpefaWorkstepUI ui = Window(project, new InpefaWorkstep.Arguments(), well);
            setups[i](ui);
            Exception ex = Assert.Throws<Alsator.UserMessageException>(() => Call(ui, "CheckAndGetArgsFromUI"));
            Assert.Equal(messages[i], ex.Message);
        }
    }

    [Fact]
    public void DropBoxTakesExactlyTheListedTypes()
    {
        DropBox box = new DropBox();
        box.AddType(typeof(Surface));
        box.DisallowedMsg = "Surfaces only.";
        Surface surface = new Surface("Top", new Slb.Ocean.Geometry.Point2(0, 0), 10, new double[2, 2]);
        Action<object> drop = obj =>
        {
            DataObject data = new DataObject();
            data.SetData(typeof(object), obj);
            // Calls the private drop handler directly with the object stored under the object
            // type, as a drag from the Petrel tree would.
            Call(box, "handle_DragDrop", box, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        };
        drop(surface);
        Assert.Same(surface, box.Obj);
        Assert.Equal("Top", box.Controls.OfType<Slb.Ocean.Petrel.UI.Controls.PresentationBox>().Single().Text);
        // A RegularHeightFieldSurface is refused because it is not the listed type; the previous
        // object stays and DisallowedMsg is shown.
        drop(new RegularHeightFieldSurface("Grid", new Slb.Ocean.Geometry.Point2(0, 0), 10, new double[2, 2]));
        Assert.Same(surface, box.Obj);
        Assert.Equal("Surfaces only.", PetrelLogger.ErrorBoxes.Last());
    }

    [Fact]
    public void SavedArgumentsCheckTheirWellsAgainAndFeetProjectsDefaultToTenFeet()
    {
        TestProject project = new TestProject("ft");
        Borehole first = project.Well("W1", 1000, 0.5, null);
        Borehole second = project.Well("W2", 1000, 0.5, null);
        InpefaWorkstepUI ui = Window(project, new InpefaWorkstep.Arguments(), second);
        // Only the wells in the saved arguments are checked again, here the second of two.
        Assert.Equal(new[] { false, true }, Field<TreeView>(ui, "wellTreePCT").Nodes.Cast<TreeNode>().Select(n => n.Checked));
        Assert.Equal("10", Field<TextBox>(ui, "procWinLenTB").Text);
        Assert.Equal("ft", Field<Label>(ui, "topMDUnitsLB").Text);
        InpefaWorkstep.Arguments args = Field<InpefaWorkstep.Arguments>(ui, "args");
        Call(ui, "CheckAndGetArgsFromUI");
        // The 10 ft default is converted to metres for the arguments: 10 × 0.3048 = 3.048,
        // compared to 9 decimal places.
        Assert.Equal(3.048, args.ProcWinLen, 9);
        Assert.Equal(new[] { second }, args.Boreholes);
    }
}
