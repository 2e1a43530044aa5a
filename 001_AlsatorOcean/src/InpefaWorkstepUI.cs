/*
 * Hosts the Petrel workstep dialog for the INPEFA log transform. Its tabs collect the input log,
 * output choice, wells, top and base limits and processing window, and an About tab shows the
 * version and licence state. The shared Arguments object flows both ways: SetUIFromArgs copies it
 * into the controls on construction or reset, and CheckAndGetArgsFromUI validates every field and
 * writes back only after all checks pass. Apply and OK first take a licence, then validate, build
 * engine arguments, optionally ask before overwriting, and run the engine. Every click and link
 * handler routes exceptions through HandleException, which picks the kind of message shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Slb.Ocean.Core;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.UI.Controls;
using SlbUI = Slb.Ocean.Petrel.UI.Controls;
using AlsatorLicensorCommander;
using LimitMode = Alsator.Ocean.InpefaWorkstep.Arguments.LimitMode;
using OutputModeSettings = Alsator.Ocean.InpefaWorkstep.Arguments.OutputModeSettings;

// This UI was initially created using the Windows Forms Designer.
namespace Alsator.Ocean
{
	/// <summary>
	/// Dialog control embedded in a Petrel form; it owns no engine state beyond the shared workstep
	/// arguments and two static licence flags.
	/// </summary>
	class InpefaWorkstepUI : UserControl
	{
		/// <summary>
		/// True only after Cancel was pressed and the form closed; OK and ResetUI set it back to
		/// false.
		/// </summary>
		public bool Canceled { get { return this.cancelPressed; } }

		private const string licenseErrorMessage = "No licence is available for this plug-in.";

		private const string aboutEmailURL = "mailto:support@vendor.example?subject=INPEFA%20Petrel%20plug-in";
		private const string websiteURL = "http://www.vendor.example/";

		/// <summary>
		/// Backing flag for Canceled.
		/// </summary>
		private bool cancelPressed;
		/// <summary>
		/// Prefix for every error shown by ShowError and ShowErrorDetail; it stays "Unknown" when
		/// the constructor receives a null workstep.
		/// </summary>
		private String workstepName = "Unknown";
		private InpefaWorkstep workstep;
		/// <summary>
		/// The argument package shared with the workstep, read by SetUIFromArgs and overwritten by
		/// CheckAndGetArgsFromUI.
		/// </summary>
		private InpefaWorkstep.Arguments args;
		private Slb.Ocean.Petrel.Workflow.WorkflowContext context;
		/// <summary>
		/// Built in SetupUI in place of the designer placeholder list, so it does not exist until
		/// SetupUI has run.
		/// </summary>
		private PetrelCheckboxTree wellTreePCT;

		/// <summary>
		/// True when the measured-depth display unit symbol is "ft"; SetUIFromArgs uses it to swap
		/// the stored default window length for a feet value.
		/// </summary>
		private bool adjustDefaultProcWinForFeet;

		/// <summary>
		/// Measured-depth template used for every depth and length conversion between stored values
		/// and display units.
		/// </summary>
		private Slb.Ocean.Petrel.DomainObject.Template mdTemplate;

		/// <summary>
		/// Static, so once one dialog has taken a licence, every later instance in the same process
		/// skips the licensing calls.
		/// </summary>
		private static bool licenseGot;
		/// <summary>
		/// Cached result of the deviation feature query, made once when the licence is first taken.
		/// </summary>
		private static bool isDeviationFeatureLicensed;

		/// <summary>
		/// Builds the controls and then fills them from args; any failure is reported rather than
		/// thrown, which can leave the control only partly set up.
		/// </summary>
		public InpefaWorkstepUI(InpefaWorkstep workstep, InpefaWorkstep.Arguments args, Slb.Ocean.Petrel.Workflow.WorkflowContext context)
		{
			try
			{
				this.workstep = workstep;
				this.args=args;
				this.context = context;
				if(workstep != null)
				{
					this.workstepName = workstep.Description.Name;
				}

				SetupUI();
				SetUIFromArgs(args);
			}
			catch(Exception e)
			{
				// Catching here keeps a construction failure from propagating out of the
				// constructor.
				HandleException(e, "creating INPEFA window");
			}
		}

		/// <summary>
		/// With resetFields true the first tab is selected and every field is re-read from args,
		/// discarding unapplied edits; the cancel flag is cleared either way.
		/// </summary>
		public void ResetUI(bool resetFields)
		{
			if(resetFields)
			{
                tabControl1.SelectedTab=tabPage1;
				SetUIFromArgs(args);
			}

			cancelPressed=false;
		}

		/// <summary>
		/// InitializeComponent has to run first because every later step reads or changes the
		/// controls it creates.
		/// </summary>
		private void SetupUI()
		{
			InitializeComponent();
			okPB.Image=PetrelImages.OK;
			applyPB.Image=PetrelImages.Apply;
			cancelPB.Image=PetrelImages.Cancel;
			helpPB.Image=PetrelImages.Help;

			// Additional setup of individual GUI components that can't be done in the InitializeComponents call.
			this.bannerLB.Cursor = Cursors.Hand;

			this.inputDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Well.WellLog));
			this.inputDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Well.WellLogVersion));
			this.inputDB.DisallowedMsg = "This field only accepts global well logs, or the global well log of a selected well log.";

			this.outputDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Well.WellLog));
			this.outputDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Well.WellLogVersion));
			this.outputDB.DisallowedMsg = "This field only accepts global well logs, or the global well log of a selected well log.";

            // Create well tree dynamically, and replace dummy list from Designer file.
			wellTreePCT = new PetrelCheckboxTree();
			// The tree takes over the placeholder's position, size, anchoring and tab order, then
			// replaces it in the same parent, so layout changes belong on the placeholder.
			wellTreePCT.Location = dummyWellLB.Location;
			wellTreePCT.Size = dummyWellLB.Size;
			wellTreePCT.Anchor = dummyWellLB.Anchor;
			wellTreePCT.TabIndex = dummyWellLB.TabIndex;
			Control parent = dummyWellLB.Parent;
			parent.Controls.Remove(dummyWellLB);
			parent.Controls.Add(wellTreePCT);
			wellTreePCT.ShowBoreholes = true;

			mdTemplate=WellKnownTemplates.GeometricalGroup.MeasuredDepth;
			string mdUnitsStr = PetrelUnitSystem.GetDisplayUnit(mdTemplate).DisplaySymbol;
			// Compares the unit's symbol, not its display symbol, so only the exact symbol "ft"
			// enables the feet default.
			adjustDefaultProcWinForFeet=PetrelUnitSystem.GetDisplayUnit(mdTemplate).Symbol=="ft"; // When using feet, use 10ft for window length instead of 3m.

			this.topSurfaceDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Well.Horizon));
			this.topSurfaceDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Shapes.Surface));
			this.topSurfaceDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Shapes.RegularHeightFieldSurface));
			this.topSurfaceDB.DisallowedMsg = "This field only accepts stratigraphy well tops or gridded surfaces.";

			this.baseSurfaceDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Well.Horizon));
			this.baseSurfaceDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Shapes.Surface));
			this.baseSurfaceDB.AddType(typeof(Slb.Ocean.Petrel.DomainObject.Shapes.RegularHeightFieldSurface));
			this.baseSurfaceDB.DisallowedMsg = "This field only accepts stratigraphy well tops or gridded surfaces.";

			// Set up units labels.
			this.topMDUnitsLB.Text=mdUnitsStr;
			this.topIntervalUnitsLB.Text=mdUnitsStr;
			this.baseMDUnitsLB.Text=mdUnitsStr;
			this.baseIntervalUnitsLB.Text=mdUnitsStr;
			this.procWinLenUnitsLB.Text=mdUnitsStr;

			// Set top right version text.
			System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			// Shows only the major, minor and build parts; the revision part is not displayed.
			this.versionLB.Text = "Version "+version.Major+"."+version.Minor+"."+version.Build;
			RecentreControl(this.versionLB);
			DateTime buildDate=new DateTime(2000, 1, 1).Add(new TimeSpan(TimeSpan.TicksPerDay * version.Build)).Date;
            this.dateLB.Text=buildDate.ToString("d MMMM yyyy");
			RecentreControl(this.dateLB);

			// Set about box text.
			this.copyrightLB.Text="Copyright © Northwind Geoscience BV "+buildDate.Year;
			RecentreControl(this.copyrightLB);

			// At construction this shows nothing new unless another instance has already taken the
			// licence, because licenseGot is static.
			SetLicenseStatusText();
			SetLicenseTypeText();
		}

		/**
			Re-center control horizontally in its parent. Assumes parent is a panel with no border.
		*/
		private void RecentreControl(Control control)
		{
			// Centres against the parent's full width; for a parent 377 wide and a control 201
			// wide the left edge becomes (377-201)/2 = 88, and a control as wide as or wider than
			// its parent is placed at 0.
			if(control==null || control.Parent==null) return;
			int controlWidth=control.Width;
			int containerWidth=control.Parent.Width;
			int controlLeft=0;
			if(controlWidth<containerWidth) controlLeft=(containerWidth-controlWidth)/2;
			control.Location=new System.Drawing.Point(controlLeft, control.Location.Y);
		}

		/** Set UI fields from args. */
		private void SetUIFromArgs(InpefaWorkstep.Arguments args)
		{
			// A null package leaves every field as it is.
			if(args==null) return;
            // Objects that are no longer good, such as deleted logs, are shown as empty rather
            // than kept in the drop box.
            inputDB.Obj=(args.InputWellLogVer!=null && args.InputWellLogVer.IsGood) ? args.InputWellLogVer : null;
			outputCB.SelectedIndex=args.OutputMode;
            outputDB.Obj=(args.OutputWellLogVer!=null && args.OutputWellLogVer.IsGood) ? args.OutputWellLogVer : null;
			outputTB.Text=args.OutputName;
			topLimitModeCB.SelectedIndex=args.TopLimitMode;
			topMDTB.Text=ConvertAndSet(args.TopMD, mdTemplate);
			topIntervalTB.Text=ConvertAndSet(args.TopInterval, mdTemplate);
			baseLimitModeCB.SelectedIndex=args.BaseLimitMode;
			baseMDTB.Text=ConvertAndSet(args.BaseMD, mdTemplate);
			baseIntervalTB.Text=ConvertAndSet(args.BaseInterval, mdTemplate);
			// The check is on the stored value before conversion, so only exactly 3 triggers the
			// feet default; any other value is converted to display units as usual.
			if(adjustDefaultProcWinForFeet && args.ProcWinLen==3d) procWinLenTB.Text="10"; // Default to 10ft if units are feet and value is 3m.
			else procWinLenTB.Text=ConvertAndSet(args.ProcWinLen, mdTemplate);
			overwriteCB.Checked=args.Overwrite;
			// A stored horizon wins over a stored surface; a bad horizon empties the box even when
			// a surface is also stored.
			if(args.TopHorizon!=null) topSurfaceDB.Obj=args.TopHorizon.IsGood ? args.TopHorizon : null;
			else if(args.TopSurface!=null) topSurfaceDB.Obj=args.TopSurface.IsGood ? args.TopSurface : null;
			else topSurfaceDB.Obj=null;
			if(args.BaseHorizon!=null) baseSurfaceDB.Obj=args.BaseHorizon.IsGood ? args.BaseHorizon : null;
			else if(args.BaseSurface!=null) baseSurfaceDB.Obj=args.BaseSurface.IsGood ? args.BaseSurface : null;
			else baseSurfaceDB.Obj=null;
			// The tree is repopulated each time, so checks come only from args; borehole selection
			// is matched by the string form of each borehole's Droid.
			wellTreePCT.Populate();
			if(args.Boreholes==null)
			{
				wellTreePCT.SetCheckedAll(false);
			}
			else
			{
				String[] guids = new String[args.Boreholes.Length];
				for(int i=0; i<args.Boreholes.Length; i++)
				{
					guids[i]=args.Boreholes[i].Droid.ToString();
				}
				wellTreePCT.SetCheckedItems(guids);
			}
		}

		/// <summary>
		/// Validates the controls in order (input, output, wells, top limit, base limit, window
		/// length) and throws a UserMessageException at the first problem; args is written only
		/// after every check passes, so a failure leaves the previous package untouched.
		/// </summary>
		private void CheckAndGetArgsFromUI()
		{
			// Input log sanity checks.
			Slb.Ocean.Petrel.DomainObject.Well.WellLogVersion inWellLogVer=inputDB.Obj as Slb.Ocean.Petrel.DomainObject.Well.WellLogVersion;
			// The drop box accepts either a log version or a well log; a well log is resolved to
			// its log version.
			if(inWellLogVer==null)
			{
				Slb.Ocean.Petrel.DomainObject.Well.WellLog inWellLog=inputDB.Obj as Slb.Ocean.Petrel.DomainObject.Well.WellLog;
				if(inWellLog!=null)
				{
					if(!inWellLog.IsGood) throw new UserMessageException("Selected input well log is bad (has it been deleted?).");
					inWellLogVer=inWellLog.WellLogVersion;
				}
			}
			if(inWellLogVer==null) throw new UserMessageException("Input well log not set correctly.");
			if(!inWellLogVer.IsGood) throw new UserMessageException("Selected input log is bad (has it been deleted?).");

			// Output log sanity checks.
			int outMode=outputCB.SelectedIndex;
			Slb.Ocean.Petrel.DomainObject.Well.WellLogVersion outWellLogVer=outputDB.Obj as Slb.Ocean.Petrel.DomainObject.Well.WellLogVersion;
			// A bad output well log is an error only in Existing mode; in other modes it is left
			// unresolved and the output version stays null.
			if(outWellLogVer==null)
			{
				Slb.Ocean.Petrel.DomainObject.Well.WellLog outWellLog=outputDB.Obj as Slb.Ocean.Petrel.DomainObject.Well.WellLog;
				if(outWellLog!=null)
				{
					if(!outWellLog.IsGood)
					{
						if(outMode==OutputModeSettings.Existing) throw new UserMessageException("Selected output well log is bad (has it been deleted?).");
					}
					else
					{
						outWellLogVer=outWellLog.WellLogVersion;
					}
				}
			}
			if(outMode==OutputModeSettings.Existing)
			{
				if(outWellLogVer==null) throw new UserMessageException("Output well log not set correctly.");
				if(!outWellLogVer.IsGood) throw new UserMessageException("Selected output log is bad (has it been deleted?).");
			}

			String outName=outputTB.Text;
			// Name mode needs non-empty text; the text is still stored in the other modes.
			if(outMode==OutputModeSettings.Name && string.IsNullOrEmpty(outName))
				throw new UserMessageException("Output log name is not set.");

			// Input well selection.
			List<PetrelCheckboxTree.NodeInfo> checkedWells = wellTreePCT.GetCheckedItems(typeof(Slb.Ocean.Petrel.DomainObject.Well.Borehole));
			// Only checked borehole nodes count, so checking nothing but folders still fails here.
			if(checkedWells.Count==0) throw new UserMessageException("No wells have been selected. Select wells to process from the tree.");
			Slb.Ocean.Petrel.DomainObject.Well.Borehole[] wells = new Slb.Ocean.Petrel.DomainObject.Well.Borehole[checkedWells.Count];
			int i=0;
			foreach(PetrelCheckboxTree.NodeInfo node in checkedWells)
			{
				wells[i]=node.obj as Slb.Ocean.Petrel.DomainObject.Well.Borehole;
				if(!wells[i].IsGood) throw new UserMessageException("One or more selected wells is bad (has it been deleted?).");
				i++;
			}

			// Top limit.
			int topMode=topLimitModeCB.SelectedIndex;
			Slb.Ocean.Petrel.DomainObject.Well.Horizon topHor=topSurfaceDB.Obj as Slb.Ocean.Petrel.DomainObject.Well.Horizon;
			Slb.Ocean.Petrel.DomainObject.Shapes.Surface topSurf=topSurfaceDB.Obj as Slb.Ocean.Petrel.DomainObject.Shapes.Surface;
			// In WellTop mode a horizon is checked first, then a surface, and one of them must be
			// set and good.
			if(topMode==LimitMode.WellTop)
			{
			 	if(topHor!=null)
				{
					if(!topHor.IsGood) throw new UserMessageException("Selected top limit well top is bad (has it been deleted?).");
				}
				else if(topSurf!=null)
				{
					if(!topSurf.IsGood) throw new UserMessageException("Selected top limit surface is bad (has it been deleted?).");
				}
				else
				{
					throw new UserMessageException("The top limit surface or well top is not set.");
				}
			}
			else
			{
				// Outside WellTop mode bad objects are dropped to null but good ones are kept, so
				// they come back if the user switches mode later.
				if(topHor!=null && !topHor.IsGood) topHor=null;
				if(topSurf!=null && !topSurf.IsGood) topSurf=null;
			}
			double topInt;
			// A blank interval is accepted as 0; an unparsable one is an error only in the modes
			// that enable the interval field, otherwise the value is 0.
			if(!ConvertAndCheck(topIntervalTB.Text, out topInt, mdTemplate, true))
			{
				if(topMode==LimitMode.WellTop || topMode==LimitMode.DepthMD) throw new UserMessageException("Top limit interval set incorrectly.");
			}
			double topMD;
			// Depth is converted from display units; outside DepthMD mode a bad entry is ignored
			// and the value stored is 0.
			if(!ConvertAndCheck(topMDTB.Text, out topMD, mdTemplate) && topMode==LimitMode.DepthMD) throw new UserMessageException("Top limit depth set incorrectly.");

			// Base limit.
			int baseMode=baseLimitModeCB.SelectedIndex;
			Slb.Ocean.Petrel.DomainObject.Well.Horizon baseHor=baseSurfaceDB.Obj as Slb.Ocean.Petrel.DomainObject.Well.Horizon;
			Slb.Ocean.Petrel.DomainObject.Shapes.Surface baseSurf=baseSurfaceDB.Obj as Slb.Ocean.Petrel.DomainObject.Shapes.Surface;
			// Same rules as the top limit, applied to the base controls.
			if(baseMode==LimitMode.WellTop)
			{
			 	if(baseHor!=null)
				{
					if(!baseHor.IsGood) throw new UserMessageException("Selected base limit well top is bad (has it been deleted?).");
				}
				else if(baseSurf!=null)
				{
					if(!baseSurf.IsGood) throw new UserMessageException("Selected base limit surface is bad (has it been deleted?).");
				}
				else
				{
					throw new UserMessageException("The base limit surface or well top is not set.");
				}
			}
			else
			{
				if(baseHor!=null && !baseHor.IsGood) baseHor=null;
				if(baseSurf!=null && !baseSurf.IsGood) baseSurf=null;
			}
			double baseInt;
			if(!ConvertAndCheck(baseIntervalTB.Text, out baseInt, mdTemplate, true))
			{
				if(baseMode==LimitMode.WellTop || baseMode==LimitMode.DepthMD) throw new UserMessageException("Base limit interval set incorrectly.");
			}
			double baseMD;
			if(!ConvertAndCheck(baseMDTB.Text, out baseMD, mdTemplate) && baseMode==LimitMode.DepthMD) throw new UserMessageException("Base limit depth set incorrectly.");

			// Other settings.
			if(topMode==LimitMode.DepthMD && baseMode==LimitMode.DepthMD && topMD>baseMD) throw new UserMessageException("Base limit depth must be below top limit depth.");
			double procWinLen;
			// The window length is required in every mode and blank text is rejected; zero or
			// negative values are then rejected after conversion.
			if(!ConvertAndCheck(procWinLenTB.Text, out procWinLen, mdTemplate)) throw new UserMessageException("Processing window length set incorrectly.");
			if(procWinLen<=0) throw new UserMessageException("The processing window length must be greater than zero.");

			// Copy params to workstep args.
			args.InputWellLogVer=inWellLogVer;
			args.OutputMode=outMode;
			args.OutputWellLogVer=outWellLogVer;
			args.OutputName=outName;
			args.Boreholes=wells;
			args.TopLimitMode=topMode;
			args.TopHorizon=topHor;
			args.TopSurface=topSurf;
			args.TopInterval=topInt;
			args.TopMD=topMD;
			args.BaseLimitMode=baseMode;
			args.BaseHorizon=baseHor;
			args.BaseSurface=baseSurf;
			args.BaseInterval=baseInt;
			args.BaseMD=baseMD;
			args.ProcWinLen=procWinLen;
			args.Overwrite=overwriteCB.Checked;

			// Tells the workflow that the package changed so it can pick up the new values.
			if(context!=null) context.OnArgumentPackageChanged(this, new Slb.Ocean.Petrel.Workflow.WorkflowContext.ArgumentPackageChangedEventArgs());
		}

		/// <summary>
		/// Closing the form first and then setting the flag means Canceled reads false to anything
		/// that runs during the close.
		/// </summary>
		private void cancelPB_Click(object sender, EventArgs e)
		{
			try
			{
				FindForm().Close();
				cancelPressed=true;
			}
			catch(Exception ex)
			{
				HandleException(ex, "closing window");
			}
		}

		/// <summary>
		/// If Apply throws, the form stays open with the user's entries intact.
		/// </summary>
		private void okPB_Click(object sender, EventArgs e)
		{
			try
			{
				Apply();
				FindForm().Close();
				cancelPressed=false;
			}
			catch(Exception ex)
			{
				HandleException(ex, "in calculation");
			}
		}

		private void applyPB_Click(object sender, EventArgs e)
		{
			try
			{
				Apply();
			}
			catch(Exception ex)
			{
				HandleException(ex, "in calculation");
			}
		}

		private void helpPB_Click(object sender, EventArgs e)
		{
			try
			{
				ShowDocumentation();
			}
			catch(Exception ex)
			{
				HandleException(ex, "displaying help");
			}
		}

		private void aboutEmailLLB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(aboutEmailURL);
			}
			catch(Exception ex)
			{
				HandleException(ex, "opening email");
			}
		}

		private void aboutWebLinkLLb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(websiteURL);
			}
			catch(Exception ex)
			{
				HandleException(ex, "opening website");
			}
		}

		/// <summary>
		/// The licence is taken before validation, so a missing licence is reported even when the
		/// fields are also invalid.
		/// </summary>
		private void Apply()
		{
			CheckLicensed();
			CheckArgsAndRun();
		}

		/// <summary>
		/// Validation fills args, and the engine then gets its own argument object copied from it.
		/// </summary>
		private void CheckArgsAndRun()
		{
			CheckAndGetArgsFromUI();

			InpefaEngine.Arguments engineArgs = EngineArgsFromPluginArgs(args);
			InpefaEngine engine = new InpefaEngine();
			// The engine is asked about overwrites only when the overwrite box is unchecked.
			if(!args.Overwrite && engine.CheckForOverwrites(engineArgs))
			{
				bool overwrite=ShowYesNo("Existing log data will be overwritten.\nTo avoid overwriting, select No, then\nchoose or create a different output log.\n\nDo you want to overwrite?");
				// An empty message makes HandleExceptionInner return without showing anything, so
				// declining stops the run silently.
				if(!overwrite) throw new UserMessageException(""); // No further work to do silently.
			}
			engine.RunWithArguments(engineArgs);
		}

		// Checks whether licensed before allocating a licence.
		private void CheckLicensed()
		{
			// Returns at once after the first success; licenseGot is set only when both licensing
			// calls and the engine query return without throwing.
			if(licenseGot) return;
			using(new BusyCursor())
			{
				LicensorManager.CheckCodeMeterServiceRunning();
				LicensorManager.RunLicensorQuietIfNeeded();
				isDeviationFeatureLicensed = new InpefaEngine().IsDeviationFeatureLicensed;
				licenseGot=true;
				SetLicenseStatusText();
			}
		}

		private void SetLicenseStatusText()
		{
			// Without a licence the label keeps the text and red colour it was given at design
			// time.
			if(licenseGot)
			{
				licenseStatusLB.Text = isDeviationFeatureLicensed ? "Licence allocated (deviation enabled)" : "Licence allocated";
				licenseStatusLB.ForeColor = System.Drawing.Color.Green;
			}
		}

		/// <summary>
		/// Reads only the first line of a text file in the module folder and matches its prefix; a
		/// missing file, an empty file or any other failure is swallowed and the label keeps
		/// "Unknown".
		/// </summary>
		private void SetLicenseTypeText()
		{
			try
			{
				String path = System.IO.Path.Combine(AppUtils.GetModuleFolder(), "LicenseType.txt");
				using(System.IO.StreamReader file = new System.IO.StreamReader(path))
				{
					String line = file.ReadLine();
					if(line.StartsWith("CmAct")) licenseTypeLB.Text = "CmAct";
					else if(line.StartsWith("CmDongle")) licenseTypeLB.Text = "CmDongle";
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies each workstep argument into a new engine argument object field by field, so any
		/// new argument must be added both here and in CheckAndGetArgsFromUI.
		/// </summary>
		private InpefaEngine.Arguments EngineArgsFromPluginArgs(InpefaWorkstep.Arguments workstepArgs)
		{
			InpefaEngine.Arguments eArg = new InpefaEngine.Arguments();
			eArg.InputWellLogVer=workstepArgs.InputWellLogVer;
			eArg.OutputMode=workstepArgs.OutputMode;
			eArg.OutputWellLogVer=workstepArgs.OutputWellLogVer;
			eArg.OutputName=workstepArgs.OutputName;
			eArg.TopLimitMode=workstepArgs.TopLimitMode;
			eArg.TopHorizon=workstepArgs.TopHorizon;
			eArg.TopSurface=workstepArgs.TopSurface;
			eArg.TopMD=workstepArgs.TopMD;
			eArg.TopInterval=workstepArgs.TopInterval;
			eArg.BaseLimitMode=workstepArgs.BaseLimitMode;
			eArg.BaseHorizon=workstepArgs.BaseHorizon;
			eArg.BaseSurface=workstepArgs.BaseSurface;
			eArg.BaseMD=workstepArgs.BaseMD;
			eArg.BaseInterval=workstepArgs.BaseInterval;
			eArg.ProcWinLen=workstepArgs.ProcWinLen;
			eArg.Overwrite=workstepArgs.Overwrite;
			eArg.Boreholes=workstepArgs.Boreholes;
			return eArg;
		}

		private void bannerLB_Click(object sender, EventArgs e)
		{
            try
            {
				System.Diagnostics.Process.Start(websiteURL);
            }
            catch (Exception ex)
            {
                HandleException(ex, "opening website");
            }
		}

		internal static void ShowDocumentation()
		{
			AppUtils.ShowDocument("documentation\\inpefa_documentation.htm");
		}

		private bool ShowYesNo(string msg)
		{
			return MessageBox.Show(this, msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		private void ShowError(String msg)
		{
			// Shows a modal error box prefixed with the workstep name.
			PetrelLogger.ErrorBox(workstepName+" plug-in:\n\n"+msg);
		}

		private void ShowErrorDetail(String msg)
		{
			// Writes to Petrel's output window instead of a box, for detail too long for a dialog.
			PetrelLogger.InfoOutputWindow(workstepName+" plug-in:\n"+msg);
		}

		/// <summary>
		/// Guards the handler itself so a failure while reporting an error is shown instead of
		/// escaping from the event handler.
		/// </summary>
		private void HandleException(Exception ex, String details)
		{
			try
			{
				HandleExceptionInner(ex, details);
			}
			catch(Exception e)
			{
				ShowError("Unexpected error-handling error:"+e);
			}
		}

		private void HandleExceptionInner(Exception ex, String details)
		{
			// Licensing failures are checked first, so a licensing exception is reported with the
			// licence message even if it is also a message exception.
			if(ExIsLicensingException(ex))
			{
				ShowError(licenseErrorMessage+"\n\nDetails: "+ex.Message);
				return;
			}
			else if(ex is UserMessageException || ExIsInpefaEngineUserMessageException(ex))
			{
				// An empty message means nothing more needs to be said, as used when the overwrite
				// prompt is declined.
				if(string.IsNullOrEmpty(ex.Message)) return;
				if(ex.InnerException==null)
				{
					ShowError(ex.Message);
				}
				else
				{
					// Output inner exception to the message log if it exists.
					ShowErrorDetail(ex.Message+"\n"+ex.InnerException);
					ShowError(ex.Message+"\nSee message log for more information.");
				}
			}
			else
			{
				// Unknown type of exception - output additional debugging to the log.
				ShowErrorDetail("Unexpected error"+(string.IsNullOrEmpty(details) ? ("") : " "+details)+":\n"+ex);
				ShowError("Unexpected error"+(string.IsNullOrEmpty(details) ? ("") : " "+details)+":\nSee message log for more information.");
			}
		}

		/// <summary>
		/// Any exception raised by the type check itself is treated as false.
		/// </summary>
		private bool ExIsInpefaEngineUserMessageException(Exception ex)
		{
			try
			{
				return ex is InpefaEngine.UserMessageException;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Treats an exception as a licensing failure when its full type name contains "Wupi"; any
		/// error while checking counts as false.
		/// </summary>
		private bool ExIsLicensingException(Exception ex)
		{
			try
			{
				String exType=ex.GetType().ToString();
				return exType.Contains("Wupi");
			}
			catch
			{
				return false;
			}
        }

		/// <summary>
		/// Converts a stored value into display units and formats it with the current culture.
		/// </summary>
		private string ConvertAndSet(double value, Slb.Ocean.Petrel.DomainObject.Template template)
		{
			Slb.Ocean.Units.IUnitConverter conv=PetrelUnitSystem.GetConverterToUI(template);
			return conv.Convert(value).ToString();
		}

		/** Get value from text box. Return error if blank or unconvertable. */
		private bool ConvertAndCheck(string text, out double value)
		{
			return ConvertAndCheck(text, out value, false);
		}

		/** Get value from text box, and convert if converter specified. Return error if blank or unconvertable. */
		private bool ConvertAndCheck(string text, out double value, Slb.Ocean.Petrel.DomainObject.Template template)
		{
			return ConvertAndCheck(text, out value, template, false);
		}

		/** Get value from text box, and convert if converter specified. Return error if unconvertable.
			If accept blank is true, blank text is accepted (used for optional fields).
		*/
		private bool ConvertAndCheck(string text, out double value, Slb.Ocean.Petrel.DomainObject.Template template, bool acceptBlank)
		{
			if(ConvertAndCheck(text, out value, acceptBlank))
			{
				if(template != null)
				{
					Slb.Ocean.Units.IUnitConverter conv = PetrelUnitSystem.GetConverterFromUI(template);
					if(conv != null) value=conv.Convert(value);
				}
				return true;
			}
			return false;
		}

		/** Get value from text box. Return error if blank or unconvertable.
			If accept blank is true, blank text is accepted (used for optional fields).
		*/
		private bool ConvertAndCheck(string text, out double value, bool acceptBlank)
		{
			// The out value is 0 on every failure and on accepted blank input.
			value=0d;
			if(!String.IsNullOrEmpty(text))
			{
				try
				{
					value = Convert.ToDouble(text);
					return true;
				}
				catch
				{
				}
			}
			else if(acceptBlank) return true;

			return false;
		}

		#region UI callbacks

		private void topLimitModeCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetUISensitivity();
		}

		private void baseLimitModeCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetUISensitivity();
		}

		private void outputCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetUISensitivity();
		}

		private void registerPB_Click(object sender, EventArgs e)
		{
			try
			{
				LicensorManager.CheckCodeMeterServiceRunning();
				LicensorManager.RunLicensorWithUI();
			}
			catch(Exception ex)
			{
				HandleException(ex, "running licenser");
			}
		}

		private void getLicensePB_Click(object sender, EventArgs e)
		{
			try
			{
				CheckLicensed();
			}
			catch(Exception ex)
			{
				HandleException(ex, "getting licence");
			}
		}

		#endregion

		/// <summary>
		/// Output drop box only in Existing mode and name text only in Name mode; surface only in
		/// WellTop; depth only in DepthMD; interval in both WellTop and DepthMD, which matches the
		/// modes that CheckAndGetArgsFromUI validates.
		/// </summary>
		private void SetUISensitivity()
		{
			this.outputDB.Enabled=this.outputCB.SelectedIndex==OutputModeSettings.Existing;
			this.outputTB.Enabled=this.outputCB.SelectedIndex==OutputModeSettings.Name;
			this.topSurfaceLB.Enabled=this.topLimitModeCB.SelectedIndex==LimitMode.WellTop;
			this.topSurfaceDB.Enabled=this.topLimitModeCB.SelectedIndex==LimitMode.WellTop;
			this.topIntervalLB.Enabled=this.topLimitModeCB.SelectedIndex==LimitMode.WellTop || this.topLimitModeCB.SelectedIndex==LimitMode.DepthMD;
			this.topIntervalTB.Enabled=this.topIntervalLB.Enabled;
			this.topIntervalUnitsLB.Enabled=this.topIntervalLB.Enabled;
			this.topMDLB.Enabled=this.topLimitModeCB.SelectedIndex==LimitMode.DepthMD;
			this.topMDTB.Enabled=this.topLimitModeCB.SelectedIndex==LimitMode.DepthMD;
			this.topMDUnitsLB.Enabled=this.topLimitModeCB.SelectedIndex==LimitMode.DepthMD;
			this.baseSurfaceLB.Enabled=this.baseLimitModeCB.SelectedIndex==LimitMode.WellTop;
			this.baseSurfaceDB.Enabled=this.baseLimitModeCB.SelectedIndex==LimitMode.WellTop;
			this.baseIntervalLB.Enabled=this.baseLimitModeCB.SelectedIndex==LimitMode.WellTop || this.baseLimitModeCB.SelectedIndex==LimitMode.DepthMD;
			this.baseIntervalTB.Enabled=this.baseIntervalLB.Enabled;
			this.baseIntervalUnitsLB.Enabled=this.baseIntervalLB.Enabled;
			this.baseMDLB.Enabled=this.baseLimitModeCB.SelectedIndex==LimitMode.DepthMD;
			this.baseMDTB.Enabled=this.baseLimitModeCB.SelectedIndex==LimitMode.DepthMD;
			this.baseMDUnitsLB.Enabled=this.baseLimitModeCB.SelectedIndex==LimitMode.DepthMD;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container, which holds the tooltip hotspots and manager
			// created with it.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Builds the three tabs, the buttons and the banner panel; the item order in each combo
		/// box must match the index constants that SelectedIndex is compared with elsewhere.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo1 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem1 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem2 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InpefaWorkstepUI));
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem3 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem4 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem5 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo2 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem6 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem7 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem8 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem9 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem10 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo3 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem11 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem12 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem13 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem14 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo4 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem15 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem16 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem17 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem18 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo5 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem19 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem20 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem21 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo6 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem22 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem23 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem24 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo7 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem25 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem26 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem27 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem28 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo8 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem29 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem30 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem31 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem32 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem33 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem34 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo9 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem35 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem36 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem37 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem38 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem39 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem40 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo10 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem41 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem42 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem43 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo11 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem44 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem45 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem46 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem47 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo12 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem48 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem49 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem50 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem51 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem52 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem53 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo13 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem54 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem55 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem56 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem57 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo14 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem58 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem59 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem60 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem61 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipInfo toolTipInfo15 = new Slb.Ocean.Petrel.UI.Controls.ToolTipInfo();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem62 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem63 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem64 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			Slb.Ocean.Petrel.UI.Controls.ToolTipItem toolTipItem65 = new Slb.Ocean.Petrel.UI.Controls.ToolTipItem();
			this.cancelPB = new System.Windows.Forms.Button();
			this.okPB = new System.Windows.Forms.Button();
			this.applyPB = new System.Windows.Forms.Button();
			this.helpPB = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.outputTB = new System.Windows.Forms.TextBox();
			this.outputCB = new System.Windows.Forms.ComboBox();
			this.dummyWellLB = new SlbUI.ListBox();
			this.toolTipHotspot10 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.label22 = new System.Windows.Forms.Label();
			this.toolTipHotspot9 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.label21 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.toolTipHotspot6 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.toolTipHotspot5 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.topLimitModeCB = new System.Windows.Forms.ComboBox();
			this.baseLimitModeCB = new System.Windows.Forms.ComboBox();
			this.toolTipHotspot4 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.overwriteCB = new System.Windows.Forms.CheckBox();
			this.toolTipHotspot8 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.toolTipHotspot11 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.toolTipHotspot12 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.toolTipHotspot7 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.procWinLenUnitsLB = new System.Windows.Forms.Label();
			this.procWinLenTB = new System.Windows.Forms.TextBox();
			this.topMDTB = new System.Windows.Forms.TextBox();
			this.topIntervalTB = new System.Windows.Forms.TextBox();
			this.baseIntervalTB = new System.Windows.Forms.TextBox();
			this.baseMDTB = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.baseIntervalUnitsLB = new System.Windows.Forms.Label();
			this.baseIntervalLB = new System.Windows.Forms.Label();
			this.baseMDUnitsLB = new System.Windows.Forms.Label();
			this.baseMDLB = new System.Windows.Forms.Label();
			this.baseSurfaceLB = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.topIntervalUnitsLB = new System.Windows.Forms.Label();
			this.toolTipHotspot3 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.topIntervalLB = new System.Windows.Forms.Label();
			this.topMDUnitsLB = new System.Windows.Forms.Label();
			this.toolTipHotspot2 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.topMDLB = new System.Windows.Forms.Label();
			this.toolTipHotspot1 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.topSurfaceLB = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.toolTipHotspot15 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.licenseTypeLB = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.getLicensePB = new System.Windows.Forms.Button();
			this.dateLB = new System.Windows.Forms.Label();
			this.toolTipHotspot14 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.toolTipHotspot13 = new Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot(this.components);
			this.registerPB = new System.Windows.Forms.Button();
			this.licenseStatusLB = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.versionLB = new System.Windows.Forms.Label();
			this.copyrightLB = new System.Windows.Forms.Label();
			this.aboutEmailLLB = new System.Windows.Forms.LinkLabel();
			this.aboutWebLinkLLb = new System.Windows.Forms.LinkLabel();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.toolTipManager1 = new Slb.Ocean.Petrel.UI.Controls.ToolTipManager(this.components);
			this.bannerLB = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.outputDB = new DropBox();
			this.inputDB = new DropBox();
			this.baseSurfaceDB = new DropBox();
			this.topSurfaceDB = new DropBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolTipManager1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelPB
			// 
			this.cancelPB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelPB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cancelPB.Location = new System.Drawing.Point(309, 517);
			this.cancelPB.Name = "cancelPB";
			this.cancelPB.Size = new System.Drawing.Size(75, 24);
			this.cancelPB.TabIndex = 4;
			this.cancelPB.Text = "Cancel";
			this.cancelPB.UseVisualStyleBackColor = true;
			this.cancelPB.Click += new System.EventHandler(this.cancelPB_Click);
			// 
			// okPB
			// 
			this.okPB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okPB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.okPB.Location = new System.Drawing.Point(228, 517);
			this.okPB.Name = "okPB";
			this.okPB.Size = new System.Drawing.Size(75, 24);
			this.okPB.TabIndex = 3;
			this.okPB.Text = "OK";
			this.okPB.UseVisualStyleBackColor = true;
			this.okPB.Click += new System.EventHandler(this.okPB_Click);
			// 
			// applyPB
			// 
			this.applyPB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.applyPB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.applyPB.Location = new System.Drawing.Point(147, 517);
			this.applyPB.Name = "applyPB";
			this.applyPB.Size = new System.Drawing.Size(75, 24);
			this.applyPB.TabIndex = 2;
			this.applyPB.Text = "Apply";
			this.applyPB.UseVisualStyleBackColor = true;
			this.applyPB.Click += new System.EventHandler(this.applyPB_Click);
			// 
			// helpPB
			// 
			this.helpPB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpPB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.helpPB.Location = new System.Drawing.Point(5, 517);
			this.helpPB.Name = "helpPB";
			this.helpPB.Size = new System.Drawing.Size(75, 24);
			this.helpPB.TabIndex = 1;
			this.helpPB.Text = "Help";
			this.helpPB.UseVisualStyleBackColor = true;
			this.helpPB.Click += new System.EventHandler(this.helpPB_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(3, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(385, 461);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.outputTB);
			this.tabPage1.Controls.Add(this.outputCB);
			this.tabPage1.Controls.Add(this.outputDB);
			this.tabPage1.Controls.Add(this.inputDB);
			this.tabPage1.Controls.Add(this.dummyWellLB);
			this.tabPage1.Controls.Add(this.toolTipHotspot10);
			this.tabPage1.Controls.Add(this.label22);
			this.tabPage1.Controls.Add(this.toolTipHotspot9);
			this.tabPage1.Controls.Add(this.label21);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(377, 435);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Input";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Input wells:";
			// 
			// outputTB
			// 
			this.outputTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.outputTB.Location = new System.Drawing.Point(69, 94);
			this.outputTB.Name = "outputTB";
			this.outputTB.Size = new System.Drawing.Size(269, 20);
			this.outputTB.TabIndex = 7;
			// 
			// outputCB
			// 
			this.outputCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.outputCB.FormattingEnabled = true;
			this.outputCB.Items.AddRange(new object[] {
            "Auto",
            "Existing",
            "Name"});
			this.outputCB.Location = new System.Drawing.Point(69, 39);
			this.outputCB.Name = "outputCB";
			this.outputCB.Size = new System.Drawing.Size(59, 21);
			this.outputCB.TabIndex = 4;
			this.outputCB.SelectedIndexChanged += new System.EventHandler(this.outputCB_SelectedIndexChanged);
			// 
			// dummyWellLB
			// 
			this.dummyWellLB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dummyWellLB.Location = new System.Drawing.Point(69, 120);
			this.dummyWellLB.Name = "dummyWellLB";
			this.dummyWellLB.Size = new System.Drawing.Size(297, 308);
			this.dummyWellLB.TabIndex = 9;
			// 
			// toolTipHotspot10
			// 
			this.toolTipHotspot10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot10.Location = new System.Drawing.Point(344, 12);
			this.toolTipHotspot10.Name = "toolTipHotspot10";
			this.toolTipHotspot10.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot10.TabIndex = 2;
			toolTipItem1.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem1.Text = "Input log";
			toolTipItem2.ShowBullet = true;
			toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
			toolTipItem3.ShowBullet = true;
			toolTipItem3.Text = "Only a continuous log can be used as an input log.";
			toolTipItem4.ShowBullet = true;
			toolTipItem4.Text = "Logs with regular sampling are recommended.";
			toolTipItem5.ShowBullet = true;
			toolTipItem5.Text = "Logs from the wells selected in the tree below that match the global well log will be processed by the INPEFA Log Transform.";
			toolTipInfo1.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem1,
            toolTipItem2,
            toolTipItem3,
            toolTipItem4,
            toolTipItem5});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot10, toolTipInfo1);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(3, 15);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(51, 13);
			this.label22.TabIndex = 0;
			this.label22.Text = "Input log:";
			// 
			// toolTipHotspot9
			// 
			this.toolTipHotspot9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot9.Location = new System.Drawing.Point(344, 40);
			this.toolTipHotspot9.Name = "toolTipHotspot9";
			this.toolTipHotspot9.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot9.TabIndex = 5;
			toolTipItem6.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem6.Text = "Output log";
			toolTipItem7.ShowBullet = true;
			toolTipItem7.Text = "Auto: An output log name will be generated automatically by adding \"INPEFA\" to the input log name.";
			toolTipItem8.ShowBullet = true;
			toolTipItem8.Text = "Existing: Select an existing global well log to use as output. Highlight the required well log in the input tree, then click the arrow button.";
			toolTipItem9.ShowBullet = true;
			toolTipItem9.Text = "Name: Specify the desired output name in the text field below.";
			toolTipItem10.ShowBullet = true;
			toolTipItem10.Text = "Any log in the selected well(s) whose name matches that of the output global well log will be overwritten.";
			toolTipInfo2.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem6,
            toolTipItem7,
            toolTipItem8,
            toolTipItem9,
            toolTipItem10});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot9, toolTipInfo2);
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(3, 42);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(59, 13);
			this.label21.TabIndex = 3;
			this.label21.Text = "Output log:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.toolTipHotspot6);
			this.tabPage2.Controls.Add(this.toolTipHotspot5);
			this.tabPage2.Controls.Add(this.topLimitModeCB);
			this.tabPage2.Controls.Add(this.baseLimitModeCB);
			this.tabPage2.Controls.Add(this.toolTipHotspot4);
			this.tabPage2.Controls.Add(this.overwriteCB);
			this.tabPage2.Controls.Add(this.toolTipHotspot8);
			this.tabPage2.Controls.Add(this.toolTipHotspot11);
			this.tabPage2.Controls.Add(this.toolTipHotspot12);
			this.tabPage2.Controls.Add(this.toolTipHotspot7);
			this.tabPage2.Controls.Add(this.procWinLenUnitsLB);
			this.tabPage2.Controls.Add(this.procWinLenTB);
			this.tabPage2.Controls.Add(this.topMDTB);
			this.tabPage2.Controls.Add(this.topIntervalTB);
			this.tabPage2.Controls.Add(this.baseIntervalTB);
			this.tabPage2.Controls.Add(this.baseMDTB);
			this.tabPage2.Controls.Add(this.label18);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.label16);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.label17);
			this.tabPage2.Controls.Add(this.baseIntervalUnitsLB);
			this.tabPage2.Controls.Add(this.baseIntervalLB);
			this.tabPage2.Controls.Add(this.baseMDUnitsLB);
			this.tabPage2.Controls.Add(this.baseMDLB);
			this.tabPage2.Controls.Add(this.baseSurfaceLB);
			this.tabPage2.Controls.Add(this.label14);
			this.tabPage2.Controls.Add(this.label15);
			this.tabPage2.Controls.Add(this.topIntervalUnitsLB);
			this.tabPage2.Controls.Add(this.toolTipHotspot3);
			this.tabPage2.Controls.Add(this.topIntervalLB);
			this.tabPage2.Controls.Add(this.topMDUnitsLB);
			this.tabPage2.Controls.Add(this.toolTipHotspot2);
			this.tabPage2.Controls.Add(this.topMDLB);
			this.tabPage2.Controls.Add(this.toolTipHotspot1);
			this.tabPage2.Controls.Add(this.topSurfaceLB);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.baseSurfaceDB);
			this.tabPage2.Controls.Add(this.topSurfaceDB);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(374, 435);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Settings";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// toolTipHotspot6
			// 
			this.toolTipHotspot6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot6.Location = new System.Drawing.Point(341, 157);
			this.toolTipHotspot6.Name = "toolTipHotspot6";
			this.toolTipHotspot6.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot6.TabIndex = 18;
			toolTipItem11.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem11.Text = "Select the type of base limit for INPEFA calculations";
			toolTipItem12.ShowBullet = true;
			toolTipItem12.Text = "Log base: The calculation will end at the base of the log.";
			toolTipItem13.ShowBullet = true;
			toolTipItem13.Text = "Well top: This will enable the ‘Well top or surface’ and ‘Interval below base limit’ input fields.";
			toolTipItem14.ShowBullet = true;
			toolTipItem14.Text = "Depth: This will enable the ‘Depth (MD)’ and ‘Interval below base limit’ input fields.";
			toolTipInfo3.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem11,
            toolTipItem12,
            toolTipItem13,
            toolTipItem14});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot6, toolTipInfo3);
			// 
			// toolTipHotspot5
			// 
			this.toolTipHotspot5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot5.Location = new System.Drawing.Point(341, 25);
			this.toolTipHotspot5.Name = "toolTipHotspot5";
			this.toolTipHotspot5.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot5.TabIndex = 3;
			toolTipItem15.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem15.Text = "Select the type of top limit for INPEFA calculations";
			toolTipItem16.ShowBullet = true;
			toolTipItem16.Text = "Log top: The calculation will start at the top of the log.";
			toolTipItem17.ShowBullet = true;
			toolTipItem17.Text = "Well top: This will enable the ‘Well top or surface’ and ‘Interval above top limit input’ fields.";
			toolTipItem18.ShowBullet = true;
			toolTipItem18.Text = "Depth: This will enable the ‘Depth(MD)’ and ‘Interval above top limit’ input fields.";
			toolTipInfo4.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem15,
            toolTipItem16,
            toolTipItem17,
            toolTipItem18});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot5, toolTipInfo4);
			// 
			// topLimitModeCB
			// 
			this.topLimitModeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.topLimitModeCB.FormattingEnabled = true;
			this.topLimitModeCB.Items.AddRange(new object[] {
            "Log top",
            "Well top",
            "Depth"});
			this.topLimitModeCB.Location = new System.Drawing.Point(13, 25);
			this.topLimitModeCB.Name = "topLimitModeCB";
			this.topLimitModeCB.Size = new System.Drawing.Size(78, 21);
			this.topLimitModeCB.TabIndex = 2;
			this.topLimitModeCB.SelectedIndexChanged += new System.EventHandler(this.topLimitModeCB_SelectedIndexChanged);
			// 
			// baseLimitModeCB
			// 
			this.baseLimitModeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.baseLimitModeCB.FormattingEnabled = true;
			this.baseLimitModeCB.Items.AddRange(new object[] {
            "Log base",
            "Well top",
            "Depth"});
			this.baseLimitModeCB.Location = new System.Drawing.Point(13, 157);
			this.baseLimitModeCB.Name = "baseLimitModeCB";
			this.baseLimitModeCB.Size = new System.Drawing.Size(78, 21);
			this.baseLimitModeCB.TabIndex = 17;
			this.baseLimitModeCB.SelectedIndexChanged += new System.EventHandler(this.baseLimitModeCB_SelectedIndexChanged);
			// 
			// toolTipHotspot4
			// 
			this.toolTipHotspot4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot4.Location = new System.Drawing.Point(341, 342);
			this.toolTipHotspot4.Name = "toolTipHotspot4";
			this.toolTipHotspot4.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot4.TabIndex = 39;
			toolTipItem19.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem19.Text = "Overwrite prompt";
			toolTipItem20.ShowBullet = true;
			toolTipItem20.Text = "If performing the calculation will result in any log data being overwritten, then the user will be warned before the calculation is started.";
			toolTipItem21.ShowBullet = true;
			toolTipItem21.Text = "Check the box to bypass this warning and overwrite existing data without prompting.";
			toolTipInfo5.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem19,
            toolTipItem20,
            toolTipItem21});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot4, toolTipInfo5);
			// 
			// overwriteCB
			// 
			this.overwriteCB.AutoSize = true;
			this.overwriteCB.Location = new System.Drawing.Point(13, 344);
			this.overwriteCB.Name = "overwriteCB";
			this.overwriteCB.Size = new System.Drawing.Size(157, 17);
			this.overwriteCB.TabIndex = 38;
			this.overwriteCB.Text = "Overwrite without prompting";
			this.overwriteCB.UseVisualStyleBackColor = true;
			// 
			// toolTipHotspot8
			// 
			this.toolTipHotspot8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot8.Location = new System.Drawing.Point(341, 242);
			this.toolTipHotspot8.Name = "toolTipHotspot8";
			this.toolTipHotspot8.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot8.TabIndex = 29;
			toolTipItem22.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem22.Text = "Interval below base limit";
			toolTipItem23.ShowBullet = true;
			toolTipItem23.Text = "Enter an interval value (MD). This is optional, the default value is zero.";
			toolTipItem24.ShowBullet = true;
			toolTipItem24.Text = "This interval will be added below the base limit.";
			toolTipInfo6.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem22,
            toolTipItem23,
            toolTipItem24});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot8, toolTipInfo6);
			// 
			// toolTipHotspot11
			// 
			this.toolTipHotspot11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot11.Location = new System.Drawing.Point(341, 216);
			this.toolTipHotspot11.Name = "toolTipHotspot11";
			this.toolTipHotspot11.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot11.TabIndex = 25;
			toolTipItem25.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem25.Text = "Depth";
			toolTipItem26.ShowBullet = true;
			toolTipItem26.Text = "Enter a depth value (MD) to specify the base limit of the INPEFA calculations.";
			toolTipItem27.ShowBullet = true;
			toolTipItem27.Text = "If an interval value is also specified (optional), this interval will be added below the selected depth value.";
			toolTipItem28.ShowBullet = true;
			toolTipItem28.Text = "Undefined log values at the bottom of the range will be skipped. Undefined log values within the data will be interpolated.";
			toolTipInfo7.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem25,
            toolTipItem26,
            toolTipItem27,
            toolTipItem28});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot11, toolTipInfo7);
			// 
			// toolTipHotspot12
			// 
			this.toolTipHotspot12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot12.Location = new System.Drawing.Point(341, 189);
			this.toolTipHotspot12.Name = "toolTipHotspot12";
			this.toolTipHotspot12.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot12.TabIndex = 21;
			toolTipItem29.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem29.Text = "Well top";
			toolTipItem30.ShowBullet = true;
			toolTipItem30.Text = "Select a well top or surface to specify the base limit of the INPEFA calculations. ";
			toolTipItem31.ShowBullet = true;
			toolTipItem31.Text = "Highlight the well top or surface in the input tree, then click the arrow button.";
			toolTipItem32.ShowBullet = true;
			toolTipItem32.Text = "If an interval value is also specified (optional), this will be added below the selected well top or surface.";
			toolTipItem33.ShowBullet = true;
			toolTipItem33.Text = "If the well top or surface is not specified, the base limit of the calculations is set at the base of the log. ";
			toolTipItem34.ShowBullet = true;
			toolTipItem34.Text = "Undefined log values at the bottom of the range will be skipped. Undefined log values within the data will be interpolated.";
			toolTipInfo8.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem29,
            toolTipItem30,
            toolTipItem31,
            toolTipItem32,
            toolTipItem33,
            toolTipItem34});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot12, toolTipInfo8);
			// 
			// toolTipHotspot7
			// 
			this.toolTipHotspot7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot7.Location = new System.Drawing.Point(341, 292);
			this.toolTipHotspot7.Name = "toolTipHotspot7";
			this.toolTipHotspot7.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot7.TabIndex = 35;
			toolTipItem35.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem35.Text = "Processing window";
			toolTipItem36.ShowBullet = true;
			toolTipItem36.Text = "The INPEFA log transform uses a moving window method.";
			toolTipItem37.ShowBullet = true;
			toolTipItem37.Text = "The processing window length specifies the size of the moving window.";
			toolTipItem38.ShowBullet = true;
			toolTipItem38.Text = "The size should be specified in the log measured depth units (meters or feet).";
			toolTipItem39.ShowBullet = true;
			toolTipItem39.Text = "A longer window has a higher tolerance to outliers and peaks, but lower resolution and accuracy.";
			toolTipItem40.ShowBullet = true;
			toolTipItem40.Text = "Values below 3 m or 10 ft are not recommended.";
			toolTipInfo9.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem35,
            toolTipItem36,
            toolTipItem37,
            toolTipItem38,
            toolTipItem39,
            toolTipItem40});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot7, toolTipInfo9);
			// 
			// procWinLenUnitsLB
			// 
			this.procWinLenUnitsLB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.procWinLenUnitsLB.AutoSize = true;
			this.procWinLenUnitsLB.Location = new System.Drawing.Point(320, 295);
			this.procWinLenUnitsLB.Name = "procWinLenUnitsLB";
			this.procWinLenUnitsLB.Size = new System.Drawing.Size(15, 13);
			this.procWinLenUnitsLB.TabIndex = 34;
			this.procWinLenUnitsLB.Text = "m";
			// 
			// procWinLenTB
			// 
			this.procWinLenTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.procWinLenTB.Location = new System.Drawing.Point(261, 292);
			this.procWinLenTB.Name = "procWinLenTB";
			this.procWinLenTB.Size = new System.Drawing.Size(54, 20);
			this.procWinLenTB.TabIndex = 33;
			// 
			// topMDTB
			// 
			this.topMDTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.topMDTB.Location = new System.Drawing.Point(149, 84);
			this.topMDTB.Name = "topMDTB";
			this.topMDTB.Size = new System.Drawing.Size(166, 20);
			this.topMDTB.TabIndex = 8;
			// 
			// topIntervalTB
			// 
			this.topIntervalTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.topIntervalTB.Location = new System.Drawing.Point(149, 110);
			this.topIntervalTB.Name = "topIntervalTB";
			this.topIntervalTB.Size = new System.Drawing.Size(166, 20);
			this.topIntervalTB.TabIndex = 12;
			// 
			// baseIntervalTB
			// 
			this.baseIntervalTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.baseIntervalTB.Location = new System.Drawing.Point(149, 242);
			this.baseIntervalTB.Name = "baseIntervalTB";
			this.baseIntervalTB.Size = new System.Drawing.Size(166, 20);
			this.baseIntervalTB.TabIndex = 27;
			// 
			// baseMDTB
			// 
			this.baseMDTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.baseMDTB.Location = new System.Drawing.Point(149, 216);
			this.baseMDTB.Name = "baseMDTB";
			this.baseMDTB.Size = new System.Drawing.Size(166, 20);
			this.baseMDTB.TabIndex = 23;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(10, 295);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(133, 13);
			this.label18.TabIndex = 32;
			this.label18.Text = "Processing window length:";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label5.Location = new System.Drawing.Point(56, 329);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(306, 1);
			this.label5.TabIndex = 37;
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label16.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label16.Location = new System.Drawing.Point(58, 279);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(304, 1);
			this.label16.TabIndex = 31;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 322);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(43, 13);
			this.label4.TabIndex = 36;
			this.label4.Text = "Options";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(3, 272);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(45, 13);
			this.label17.TabIndex = 30;
			this.label17.Text = "Settings";
			// 
			// baseIntervalUnitsLB
			// 
			this.baseIntervalUnitsLB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.baseIntervalUnitsLB.AutoSize = true;
			this.baseIntervalUnitsLB.Location = new System.Drawing.Point(320, 245);
			this.baseIntervalUnitsLB.Name = "baseIntervalUnitsLB";
			this.baseIntervalUnitsLB.Size = new System.Drawing.Size(15, 13);
			this.baseIntervalUnitsLB.TabIndex = 28;
			this.baseIntervalUnitsLB.Text = "m";
			// 
			// baseIntervalLB
			// 
			this.baseIntervalLB.AutoSize = true;
			this.baseIntervalLB.Location = new System.Drawing.Point(10, 245);
			this.baseIntervalLB.Name = "baseIntervalLB";
			this.baseIntervalLB.Size = new System.Drawing.Size(122, 13);
			this.baseIntervalLB.TabIndex = 26;
			this.baseIntervalLB.Text = "Interval below base limit:";
			// 
			// baseMDUnitsLB
			// 
			this.baseMDUnitsLB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.baseMDUnitsLB.AutoSize = true;
			this.baseMDUnitsLB.Location = new System.Drawing.Point(320, 219);
			this.baseMDUnitsLB.Name = "baseMDUnitsLB";
			this.baseMDUnitsLB.Size = new System.Drawing.Size(15, 13);
			this.baseMDUnitsLB.TabIndex = 24;
			this.baseMDUnitsLB.Text = "m";
			// 
			// baseMDLB
			// 
			this.baseMDLB.AutoSize = true;
			this.baseMDLB.Location = new System.Drawing.Point(10, 219);
			this.baseMDLB.Name = "baseMDLB";
			this.baseMDLB.Size = new System.Drawing.Size(65, 13);
			this.baseMDLB.TabIndex = 22;
			this.baseMDLB.Text = "Depth (MD):";
			// 
			// baseSurfaceLB
			// 
			this.baseSurfaceLB.AutoSize = true;
			this.baseSurfaceLB.Location = new System.Drawing.Point(10, 192);
			this.baseSurfaceLB.Name = "baseSurfaceLB";
			this.baseSurfaceLB.Size = new System.Drawing.Size(99, 13);
			this.baseSurfaceLB.TabIndex = 19;
			this.baseSurfaceLB.Text = "Well top or surface:";
			// 
			// label14
			// 
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label14.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label14.Location = new System.Drawing.Point(64, 147);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(298, 1);
			this.label14.TabIndex = 16;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(3, 140);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(51, 13);
			this.label15.TabIndex = 15;
			this.label15.Text = "Base limit";
			// 
			// topIntervalUnitsLB
			// 
			this.topIntervalUnitsLB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.topIntervalUnitsLB.AutoSize = true;
			this.topIntervalUnitsLB.Location = new System.Drawing.Point(320, 113);
			this.topIntervalUnitsLB.Name = "topIntervalUnitsLB";
			this.topIntervalUnitsLB.Size = new System.Drawing.Size(15, 13);
			this.topIntervalUnitsLB.TabIndex = 13;
			this.topIntervalUnitsLB.Text = "m";
			// 
			// toolTipHotspot3
			// 
			this.toolTipHotspot3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot3.Location = new System.Drawing.Point(341, 110);
			this.toolTipHotspot3.Name = "toolTipHotspot3";
			this.toolTipHotspot3.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot3.TabIndex = 14;
			toolTipItem41.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem41.Text = "Interval above top limit";
			toolTipItem42.ShowBullet = true;
			toolTipItem42.Text = "Enter an interval value (MD). This is optional, the default value is zero. ";
			toolTipItem43.ShowBullet = true;
			toolTipItem43.Text = "This interval will be added above the top limit.";
			toolTipInfo10.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem41,
            toolTipItem42,
            toolTipItem43});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot3, toolTipInfo10);
			// 
			// topIntervalLB
			// 
			this.topIntervalLB.AutoSize = true;
			this.topIntervalLB.Location = new System.Drawing.Point(10, 113);
			this.topIntervalLB.Name = "topIntervalLB";
			this.topIntervalLB.Size = new System.Drawing.Size(116, 13);
			this.topIntervalLB.TabIndex = 11;
			this.topIntervalLB.Text = "Interval above top limit:";
			// 
			// topMDUnitsLB
			// 
			this.topMDUnitsLB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.topMDUnitsLB.AutoSize = true;
			this.topMDUnitsLB.Location = new System.Drawing.Point(320, 87);
			this.topMDUnitsLB.Name = "topMDUnitsLB";
			this.topMDUnitsLB.Size = new System.Drawing.Size(15, 13);
			this.topMDUnitsLB.TabIndex = 9;
			this.topMDUnitsLB.Text = "m";
			// 
			// toolTipHotspot2
			// 
			this.toolTipHotspot2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot2.Location = new System.Drawing.Point(341, 84);
			this.toolTipHotspot2.Name = "toolTipHotspot2";
			this.toolTipHotspot2.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot2.TabIndex = 10;
			toolTipItem44.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem44.Text = "Depth";
			toolTipItem45.ShowBullet = true;
			toolTipItem45.Text = "Enter a depth value (MD) to specify the top limit of the INPEFA calculations.";
			toolTipItem46.ShowBullet = true;
			toolTipItem46.Text = "If an interval value is also specified (optional), this interval will be added above the entered depth value.";
			toolTipItem47.ShowBullet = true;
			toolTipItem47.Text = "Undefined log values at the top of the range will be skipped. Undefined log values within the data will be interpolated.";
			toolTipInfo11.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem44,
            toolTipItem45,
            toolTipItem46,
            toolTipItem47});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot2, toolTipInfo11);
			// 
			// topMDLB
			// 
			this.topMDLB.AutoSize = true;
			this.topMDLB.Location = new System.Drawing.Point(10, 87);
			this.topMDLB.Name = "topMDLB";
			this.topMDLB.Size = new System.Drawing.Size(65, 13);
			this.topMDLB.TabIndex = 7;
			this.topMDLB.Text = "Depth (MD):";
			// 
			// toolTipHotspot1
			// 
			this.toolTipHotspot1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot1.Location = new System.Drawing.Point(341, 57);
			this.toolTipHotspot1.Name = "toolTipHotspot1";
			this.toolTipHotspot1.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot1.TabIndex = 6;
			toolTipItem48.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem48.Text = "Well top";
			toolTipItem49.ShowBullet = true;
			toolTipItem49.Text = "Select a well top or surface to specify the top limit of the INPEFA calculations.";
			toolTipItem50.ShowBullet = true;
			toolTipItem50.Text = "Highlight the well top or surface in the input tree, then click the arrow button.";
			toolTipItem51.ShowBullet = true;
			toolTipItem51.Text = "If an interval value is also specified (optional), this interval will be added above the selected well top or surface.";
			toolTipItem52.ShowBullet = true;
			toolTipItem52.Text = "If the well top or surface is not specified, the top limit for the calculations is set at the log top. ";
			toolTipItem53.ShowBullet = true;
			toolTipItem53.Text = "Undefined log values at the top of the range will be skipped. Undefined log values within the data will be interpolated.";
			toolTipInfo12.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem48,
            toolTipItem49,
            toolTipItem50,
            toolTipItem51,
            toolTipItem52,
            toolTipItem53});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot1, toolTipInfo12);
			// 
			// topSurfaceLB
			// 
			this.topSurfaceLB.AutoSize = true;
			this.topSurfaceLB.Location = new System.Drawing.Point(10, 60);
			this.topSurfaceLB.Name = "topSurfaceLB";
			this.topSurfaceLB.Size = new System.Drawing.Size(99, 13);
			this.topSurfaceLB.TabIndex = 4;
			this.topSurfaceLB.Text = "Well top or surface:";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label2.Location = new System.Drawing.Point(59, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(303, 1);
			this.label2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Top limit";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.toolTipHotspot15);
			this.tabPage3.Controls.Add(this.licenseTypeLB);
			this.tabPage3.Controls.Add(this.label20);
			this.tabPage3.Controls.Add(this.getLicensePB);
			this.tabPage3.Controls.Add(this.dateLB);
			this.tabPage3.Controls.Add(this.toolTipHotspot14);
			this.tabPage3.Controls.Add(this.toolTipHotspot13);
			this.tabPage3.Controls.Add(this.registerPB);
			this.tabPage3.Controls.Add(this.licenseStatusLB);
			this.tabPage3.Controls.Add(this.label13);
			this.tabPage3.Controls.Add(this.versionLB);
			this.tabPage3.Controls.Add(this.copyrightLB);
			this.tabPage3.Controls.Add(this.aboutEmailLLB);
			this.tabPage3.Controls.Add(this.aboutWebLinkLLb);
			this.tabPage3.Controls.Add(this.label12);
			this.tabPage3.Controls.Add(this.label11);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.label6);
			this.tabPage3.Controls.Add(this.label7);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(374, 435);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "About";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// toolTipHotspot15
			// 
			this.toolTipHotspot15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot15.Location = new System.Drawing.Point(341, 367);
			this.toolTipHotspot15.Name = "toolTipHotspot15";
			this.toolTipHotspot15.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot15.TabIndex = 17;
			toolTipItem54.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem54.Text = "Licence type";
			toolTipItem55.ShowBullet = true;
			toolTipItem55.Text = "The type of the licence required by the plug-in is set at installation time. This may be one of two types:";
			toolTipItem56.IndentLevel = 1;
			toolTipItem56.ShowBullet = true;
			toolTipItem56.Text = "CmDongle: The licence is tied to a dongle that must be present on the local machine in order to enable the licence.";
			toolTipItem57.IndentLevel = 1;
			toolTipItem57.ShowBullet = true;
			toolTipItem57.Text = "CmAct: The licence is tied to the local machine and no dongle is required in order to enable the licence.";
			toolTipInfo13.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem54,
            toolTipItem55,
            toolTipItem56,
            toolTipItem57});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot15, toolTipInfo13);
			// 
			// licenseTypeLB
			// 
			this.licenseTypeLB.AutoSize = true;
			this.licenseTypeLB.ForeColor = System.Drawing.SystemColors.ControlText;
			this.licenseTypeLB.Location = new System.Drawing.Point(94, 369);
			this.licenseTypeLB.Name = "licenseTypeLB";
			this.licenseTypeLB.Size = new System.Drawing.Size(53, 13);
			this.licenseTypeLB.TabIndex = 16;
			this.licenseTypeLB.Text = "Unknown";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(10, 369);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(71, 13);
			this.label20.TabIndex = 15;
			this.label20.Text = "Licence type:";
			// 
			// getLicensePB
			// 
			this.getLicensePB.Location = new System.Drawing.Point(134, 394);
			this.getLicensePB.Name = "getLicensePB";
			this.getLicensePB.Size = new System.Drawing.Size(75, 23);
			this.getLicensePB.TabIndex = 19;
			this.getLicensePB.Text = "Get licence";
			this.getLicensePB.UseVisualStyleBackColor = true;
			this.getLicensePB.Click += new System.EventHandler(this.getLicensePB_Click);
			// 
			// dateLB
			// 
			this.dateLB.AutoSize = true;
			this.dateLB.Location = new System.Drawing.Point(100, 66);
			this.dateLB.Name = "dateLB";
			this.dateLB.Size = new System.Drawing.Size(176, 13);
			this.dateLB.TabIndex = 4;
			this.dateLB.Text = "auto auto 1 January 2013 auto auto";
			this.dateLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// toolTipHotspot14
			// 
			this.toolTipHotspot14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot14.Location = new System.Drawing.Point(341, 394);
			this.toolTipHotspot14.Name = "toolTipHotspot14";
			this.toolTipHotspot14.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot14.TabIndex = 20;
			toolTipItem58.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem58.Text = "Licence activation";
			toolTipItem59.ShowBullet = true;
			toolTipItem59.Text = "Licence activation: Use this button to activate or update the plug-in licence, or to enter a licence ticket number issued by Northwind Geoscience.";
			toolTipItem60.ShowBullet = true;
			toolTipItem60.Text = "Get licence: The licence will not normally be allocated until the plug-in is used to make calculations. If required, use this button to check and allocate the licence in advance.";
			toolTipItem61.ShowBullet = true;
			toolTipItem61.Text = "For licences and support, please contact support@vendor.example";
			toolTipInfo14.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem58,
            toolTipItem59,
            toolTipItem60,
            toolTipItem61});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot14, toolTipInfo14);
			// 
			// toolTipHotspot13
			// 
			this.toolTipHotspot13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.toolTipHotspot13.Location = new System.Drawing.Point(341, 340);
			this.toolTipHotspot13.Name = "toolTipHotspot13";
			this.toolTipHotspot13.Size = new System.Drawing.Size(20, 20);
			this.toolTipHotspot13.TabIndex = 14;
			toolTipItem62.FontStyle = System.Drawing.FontStyle.Bold;
			toolTipItem62.Text = "Licence status";
			toolTipItem63.ShowBullet = true;
			toolTipItem63.Text = "Licence unallocated: The licence may be unallocated because the plug-in has not yet been used during this session or if no licence is available.";
			toolTipItem64.ShowBullet = true;
			toolTipItem64.Text = "Licence allocated: Once a licence has been allocated, the plug-in may be used until Petrel exits.";
			toolTipItem65.ShowBullet = true;
			toolTipItem65.Text = "The licence will not normally be allocated until the plug-in is used to make calculations. If required, use the ‘Get licence’ button to check and allocate the licence in advance.";
			toolTipInfo15.Items.AddRange(new Slb.Ocean.Petrel.UI.Controls.ToolTipItemBase[] {
            toolTipItem62,
            toolTipItem63,
            toolTipItem64,
            toolTipItem65});
			this.toolTipManager1.SetToolTip(this.toolTipHotspot13, toolTipInfo15);
			// 
			// registerPB
			// 
			this.registerPB.Location = new System.Drawing.Point(12, 394);
			this.registerPB.Name = "registerPB";
			this.registerPB.Size = new System.Drawing.Size(116, 23);
			this.registerPB.TabIndex = 18;
			this.registerPB.Text = "Licence activation...";
			this.registerPB.UseVisualStyleBackColor = true;
			this.registerPB.Click += new System.EventHandler(this.registerPB_Click);
			// 
			// licenseStatusLB
			// 
			this.licenseStatusLB.AutoSize = true;
			this.licenseStatusLB.ForeColor = System.Drawing.Color.Red;
			this.licenseStatusLB.Location = new System.Drawing.Point(94, 342);
			this.licenseStatusLB.Name = "licenseStatusLB";
			this.licenseStatusLB.Size = new System.Drawing.Size(103, 13);
			this.licenseStatusLB.TabIndex = 13;
			this.licenseStatusLB.Text = "Licence unallocated";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(10, 342);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(79, 13);
			this.label13.TabIndex = 12;
			this.label13.Text = "Licence status:";
			// 
			// versionLB
			// 
			this.versionLB.AutoSize = true;
			this.versionLB.Location = new System.Drawing.Point(88, 49);
			this.versionLB.Name = "versionLB";
			this.versionLB.Size = new System.Drawing.Size(201, 13);
			this.versionLB.TabIndex = 3;
			this.versionLB.Text = "auto auto Version 2012.1.4592 auto auto";
			this.versionLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// copyrightLB
			// 
			this.copyrightLB.AutoSize = true;
			this.copyrightLB.Location = new System.Drawing.Point(39, 290);
			this.copyrightLB.Name = "copyrightLB";
			this.copyrightLB.Size = new System.Drawing.Size(298, 13);
			this.copyrightLB.TabIndex = 9;
			this.copyrightLB.Text = "Copyright © Northwind Geoscience BV 0000";
			// 
			// aboutEmailLLB
			// 
			this.aboutEmailLLB.AutoSize = true;
			this.aboutEmailLLB.Location = new System.Drawing.Point(109, 261);
			this.aboutEmailLLB.Name = "aboutEmailLLB";
			this.aboutEmailLLB.Size = new System.Drawing.Size(159, 13);
			this.aboutEmailLLB.TabIndex = 8;
			this.aboutEmailLLB.TabStop = true;
			this.aboutEmailLLB.Text = "support@vendor.example";
			this.aboutEmailLLB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutEmailLLB_LinkClicked);
			// 
			// aboutWebLinkLLb
			// 
			this.aboutWebLinkLLb.AutoSize = true;
			this.aboutWebLinkLLb.Location = new System.Drawing.Point(118, 244);
			this.aboutWebLinkLLb.Name = "aboutWebLinkLLb";
			this.aboutWebLinkLLb.Size = new System.Drawing.Size(140, 13);
			this.aboutWebLinkLLb.TabIndex = 7;
			this.aboutWebLinkLLb.TabStop = true;
			this.aboutWebLinkLLb.Text = "www.vendor.example";
			this.aboutWebLinkLLb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutWebLinkLLb_LinkClicked);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(82, 191);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(212, 39);
			this.label12.TabIndex = 6;
			this.label12.Text = "Developed for\r\nNorthwind Geoscience BV\r\n by Fabrikam Software Limited";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(35, 95);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(307, 26);
			this.label11.TabIndex = 5;
			this.label11.Text = "The INPEFA plug-in filters well logs to make stratigraphic events\r\nvisible. This allows for better, faster and easier correlations.\r\n";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(97, 27);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(182, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "ALSATOR INPEFA Log Transform";
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label8.Location = new System.Drawing.Point(65, 326);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(297, 1);
			this.label8.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(3, 319);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(52, 13);
			this.label9.TabIndex = 10;
			this.label9.Text = "Licensing";
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.BackColor = System.Drawing.SystemColors.ControlDark;
			this.label6.Location = new System.Drawing.Point(48, 15);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(314, 1);
			this.label6.TabIndex = 1;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(3, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "About";
			// 
			// bannerLB
			// 
			this.bannerLB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bannerLB.Image = global::Alsator.Properties.Resources.alsator_logo_full;
			this.bannerLB.Location = new System.Drawing.Point(85, 6);
			this.bannerLB.Name = "bannerLB";
			this.bannerLB.Size = new System.Drawing.Size(216, 35);
			this.bannerLB.TabIndex = 0;
			this.bannerLB.Click += new System.EventHandler(this.bannerLB_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.FromArgb(42, 35, 79);
			this.panel1.Controls.Add(this.bannerLB);
			this.panel1.Location = new System.Drawing.Point(6, 466);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(377, 47);
			this.panel1.TabIndex = 5;
			// 
			// outputDB
			// 
			this.outputDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.outputDB.DisallowedMsg = "The selected object is not of the required type";
			this.outputDB.Location = new System.Drawing.Point(69, 65);
			this.outputDB.Name = "outputDB";
			this.outputDB.Obj = null;
			this.outputDB.Size = new System.Drawing.Size(269, 24);
			this.outputDB.TabIndex = 6;
			// 
			// inputDB
			// 
			this.inputDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.inputDB.DisallowedMsg = "The selected object is not of the required type";
			this.inputDB.Location = new System.Drawing.Point(69, 10);
			this.inputDB.Name = "inputDB";
			this.inputDB.Obj = null;
			this.inputDB.Size = new System.Drawing.Size(269, 24);
			this.inputDB.TabIndex = 1;
			// 
			// baseSurfaceDB
			// 
			this.baseSurfaceDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.baseSurfaceDB.DisallowedMsg = "The selected object is not of the required type.";
			this.baseSurfaceDB.Location = new System.Drawing.Point(119, 187);
			this.baseSurfaceDB.Name = "baseSurfaceDB";
			this.baseSurfaceDB.Obj = null;
			this.baseSurfaceDB.Size = new System.Drawing.Size(196, 24);
			this.baseSurfaceDB.TabIndex = 20;
			// 
			// topSurfaceDB
			// 
			this.topSurfaceDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.topSurfaceDB.DisallowedMsg = "The selected object is not of the required type.";
			this.topSurfaceDB.Location = new System.Drawing.Point(119, 55);
			this.topSurfaceDB.Name = "topSurfaceDB";
			this.topSurfaceDB.Obj = null;
			this.topSurfaceDB.Size = new System.Drawing.Size(196, 24);
			this.topSurfaceDB.TabIndex = 5;
			// 
			// InpefaWorkstepUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.helpPB);
			this.Controls.Add(this.applyPB);
			this.Controls.Add(this.okPB);
			this.Controls.Add(this.cancelPB);
			this.Name = "InpefaWorkstepUI";
			this.Size = new System.Drawing.Size(389, 546);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolTipManager1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Container disposed in Dispose; the hotspots and tooltip manager are registered with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cancelPB;
		private System.Windows.Forms.Button okPB;
		private System.Windows.Forms.Button applyPB;
		private System.Windows.Forms.Button helpPB;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label topSurfaceLB;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot7;
		private System.Windows.Forms.Label procWinLenUnitsLB;
		private System.Windows.Forms.TextBox procWinLenTB;
		private System.Windows.Forms.TextBox topMDTB;
		private System.Windows.Forms.TextBox topIntervalTB;
		private System.Windows.Forms.TextBox baseIntervalTB;
		private System.Windows.Forms.TextBox baseMDTB;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label baseIntervalUnitsLB;
		private System.Windows.Forms.Label baseIntervalLB;
		private System.Windows.Forms.Label baseMDUnitsLB;
		private System.Windows.Forms.Label baseMDLB;
		private System.Windows.Forms.Label baseSurfaceLB;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label topIntervalUnitsLB;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot3;
		private System.Windows.Forms.Label topIntervalLB;
		private System.Windows.Forms.Label topMDUnitsLB;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot2;
		private System.Windows.Forms.Label topMDLB;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot1;
		/// <summary>
		/// Layout placeholder only; SetupUI removes it from its parent and puts wellTreePCT there.
		/// </summary>
		private SlbUI.ListBox dummyWellLB;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot10;
		private System.Windows.Forms.Label label22;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot9;
		private System.Windows.Forms.Label label21;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipManager toolTipManager1;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot8;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot11;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot12;
		private System.Windows.Forms.Label bannerLB;
		/// <summary>
		/// Type filters and messages for the four drop boxes are set in SetupUI, which replaces the
		/// designer's generic messages.
		/// </summary>
		private DropBox inputDB;
		private DropBox outputDB;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot4;
		private System.Windows.Forms.CheckBox overwriteCB;
		private DropBox baseSurfaceDB;
		private DropBox topSurfaceDB;
		/// <summary>
		/// Index is compared with LimitMode constants in validation and when enabling fields.
		/// </summary>
		private System.Windows.Forms.ComboBox topLimitModeCB;
		private System.Windows.Forms.ComboBox baseLimitModeCB;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot6;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot5;
		private System.Windows.Forms.TextBox outputTB;
		/// <summary>
		/// Index is compared with OutputModeSettings constants in validation and when enabling
		/// fields.
		/// </summary>
		private System.Windows.Forms.ComboBox outputCB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label versionLB;
		private System.Windows.Forms.Label copyrightLB;
		private System.Windows.Forms.LinkLabel aboutEmailLLB;
		private System.Windows.Forms.LinkLabel aboutWebLinkLLb;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button registerPB;
		/// <summary>
		/// Starts red and "unallocated"; only SetLicenseStatusText changes it, once a licence is
		/// taken.
		/// </summary>
		private System.Windows.Forms.Label licenseStatusLB;
		private System.Windows.Forms.Label label13;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot14;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot13;
		private System.Windows.Forms.Label dateLB;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button getLicensePB;
		private Slb.Ocean.Petrel.UI.Controls.ToolTipHotspot toolTipHotspot15;
		/// <summary>
		/// Filled from the licence type file by SetLicenseTypeText during SetupUI.
		/// </summary>
		private System.Windows.Forms.Label licenseTypeLB;
		private System.Windows.Forms.Label label20;
	}
}
