using System;
using System.Linq;
using Slb.Ocean.Core;
using Slb.Ocean.Petrel.Workflow;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.Contexts;
using Slb.Ocean.Petrel.HelpService;
using System.Drawing;
using System.Windows.Forms;
using Slb.Ocean.Petrel.Commands;
using Slb.Ocean.Petrel.UI.Controls;
using Alsator.Properties;


namespace Alsator.Ocean
{
    /// <summary>
    /// The host reads the module's display name and description from this appearance type.
    /// </summary>
    [ModuleAppearance(typeof(InpefaModuleAppearance))]
    public class InpefaModule : IModule
    {
        /// <summary>
        /// Initialize method - just attach an event to the workspace closed event
        /// </summary>
        public void Initialize()
        {
            // Paired with the removal in Disintegrate; a handler left attached would keep the
            // module referenced.
            DataManager.WorkspaceEvents.Closed += new EventHandler<WorkspaceEventArgs>(WorkspaceClosed);
        }

        /// <summary>
        /// Integrate method - create a workstep instance and add to the process diagram.
        /// </summary>
        public void Integrate()
        {

            // Create a new InpefaWorkstep instance.
            InpefaWorkstep workstep = new InpefaWorkstep();

            // Add the Inpefa UI factory to the workflow editor
            PetrelSystem.WorkflowEditor.AddUIFactory<InpefaWorkstep.Arguments>(new InpefaWorkstep.UIFactory());

            // Convert the workstep into a process - this also adds a UI presence that allows execution
            // from a dialog box (launched for example from the context menu).
            var process = new InteractiveWorkstepProcessWrapper(workstep);

            // Create a command 'Alsator.Ocean.InpefaCommand' to allow the tool to be activated using GUIEngine XML
            PetrelSystem.CommandManager.CreateCommand("Alsator.Ocean.InpefaCommand", new InpefaCommandHandler());

            // Add the process to the process diagram.
            PetrelSystem.ProcessDiagram.Add(process, "ALSATOR");
        }

        /// <summary>
        /// Runs after Integrate, so the command created there already exists when the ribbon
        /// configuration refers to it.
        /// </summary>
        public void IntegratePresentation()
        {
            // Presentation plumbing: add support for F1 help and help toolbar icon.
            Action help = () => ShowDocumentation();
            // The help action wraps the call in a handler, so a failure to open the documentation
            // shows an error box instead of reaching the host.
            PluginHelpManifest manifest = new PluginHelpManifest(help);
            manifest.Text = InpefaWorkstep.GuiName;
            // Help is offered in the host's help list, on F1 and from the toolbar icon.
            manifest.HelpTargets = HelpTargets.Petrel | HelpTargets.F1 | HelpTargets.ToolbarIcon;
            manifest.Image = new Bitmap(Resources.inpefa_icon_32x32);
            PetrelSystem.HelpService.Add(manifest);

            // Add events to take place when the 'Menus' tab of the ribbon is clicked.
            // This is done by adding an XML file containing XMLTool references and
            // Guids of commands.
            PetrelSystem.ConfigurationService.AddConfiguration(Resources.InpefaRibbon);

        }

        private void WorkspaceClosed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Disconnect the workspace closed event when disintegrated.
        /// </summary>
        public void Disintegrate()
        {
            // Equal delegates of the same method and target detach the handler attached in
            // Initialize.
            DataManager.WorkspaceEvents.Closed -= new EventHandler<WorkspaceEventArgs>(WorkspaceClosed);
        }

        /// <summary>
        /// No resources in this module to be released so leave method empty
        /// </summary>
        public void Dispose()
        {
        }


        /// <summary>
        /// Check and show documentation.
        /// </summary>
        private void ShowDocumentation()
        {
            try
            {
                // Call the static method on InpefaWorkstepUI.
                // If the call fails, display an error message.
                InpefaWorkstepUI.ShowDocumentation();
            }
            catch
            {
                // Any exception is shown to the user as a message; the details are not logged.
                PetrelLogger.ErrorBox(String.Format("{0} plug-in:\n\n", InpefaWorkstep.GuiName) +
                    "Could not display the documentation.");
            }
        }

    }

}
