using System;
using System.Collections.Generic;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.Commands;
using Slb.Ocean.Petrel.Contexts;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.UI.Controls;
using Slb.Ocean.Core;
using Slb.Ocean.Petrel.Workflow;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Alsator.Properties;

namespace Alsator.Ocean
{
    /// <summary>
    /// Form to enable control to be presented non-modally.
    /// </summary>
    public class InpefaForm : Form
    {
        #region Constructors
        public InpefaForm()
        {
            // The control must be added before the client size is set and before MinimumSize is
            // taken from Size, so the form starts no smaller than the control.
            SetupInpefaControl();
            AutoScaleMode = AutoScaleMode.Font;
            Text = InpefaWorkstep.GuiName;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            // The icon handle comes from the 16x16 bitmap resource and is used for the form's
            // title bar; the handle does not need the bitmap once it is made.
            using (Bitmap b = new Bitmap(Resources.inpefa_icon_16x16))
            {
                this.Icon = System.Drawing.Icon.FromHandle(b.GetHicon());
            }

            // Size already reflects the client size set from the control, so the user cannot
            // shrink the form below the control's initial size.
            MinimumSize = this.Size;

            // Respond to 'workspace closed' by removing the Inpefa control and disposing it.
            DataManager.WorkspaceEvents.Closed += new EventHandler<WorkspaceEventArgs>(ResetForNewProject);
        }
        #endregion

        /// <summary>
        /// Cleanup on disposal.
        /// </summary>
        /// <param name="disposing">True if cleaning up managed resources as well as unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (inpefaControl != null)
                {
                    inpefaControl.Dispose();
                }
                // Removing a new delegate instance still detaches, since delegates of the same
                // method and target compare equal.
                DataManager.WorkspaceEvents.Closed -= new EventHandler<WorkspaceEventArgs>(ResetForNewProject);
            }
            base.Dispose(disposing);
        }

        #region Public Properties

        public Control InpefaControl
        {
            get
            {
                return inpefaControl;
            }
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Create and display the Inpefa control.
        /// </summary>
        private void SetupInpefaControl()
        {
            // Create an InpefaWorkstep instance and an arguments instance for use as arguments for the UI.
            // Note that the components created here will become owned by the control and will therefore
            // be disposed of when the control is disposed of.
            InpefaWorkstep workstep = new InpefaWorkstep();
            // A fresh argument package gives default values, such as a processing window length of
            // 3.0, each time the control is rebuilt.
            InpefaWorkstep.Arguments arguments = new InpefaWorkstep.Arguments();

            // Create an InpefaWorkstepUI object, resizing to fit if required
            inpefaControl = new InpefaWorkstepUI(workstep, arguments, null);

            // Add to the UserControlUI
            Controls.Add(inpefaControl);

            // Ajust CientSize to match
            SetClientSizeCore(inpefaControl.Width, inpefaControl.Height);

            // Set anchoring flags so that the control will expand/contract as the form is resized.
            inpefaControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        }

        /// <summary>
        /// Reset the form after a change of project - hides the form and removes and disposes of the Inpefa control.
        /// </summary>
        /// <param name="sender">Sender of the event (not used).</param>
        /// <param name="e">Arguments for the event (not used).</param>
        public void ResetForNewProject(object sender, EventArgs e)
        {
            // After a workspace close the control holds objects from the old project, so it is
            // dropped and rebuilt on the next ShowForm.
            Hide();
            if (inpefaControl != null)
            {
                Controls.Remove(inpefaControl);
                inpefaControl.Dispose();
                inpefaControl = null;
            }
            // A cancel before the close is forgotten because the next control is new anyway.
            cancelPressed = false;
        }

        /// <summary>
        /// Show the form, calling ResetUI on the Inpefa control first.
        /// </summary>
        public void ShowForm()
        {
            // Create a new Inpefa control if necessary.
            if (inpefaControl == null)
            {
                // Rebuilt here when a workspace close has disposed the previous control.
                SetupInpefaControl();
            }

            // If there is an existing Inpefa control then reset it before
            // making it visible.
            if (inpefaControl != null)
            {
                InpefaWorkstepUI ui = inpefaControl as InpefaWorkstepUI;
                // Content is reset when the control reports its own cancel or when the form was
                // hidden by Escape or the close box; otherwise the earlier entries are kept.
                bool resetControlContent = ui.Canceled || cancelPressed;
                ui.ResetUI(resetControlContent);
                PetrelSystem.ShowModeless(this);
            }
            // Cleared after each show so a cancel affects only the next reopening.
            cancelPressed = false;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Process a key press (overridden to allow Escape to cancel)
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Escape is consumed here so it hides the form as a cancel and does not reach the
                // child control.
                HideAndCancel();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Override OnClosing method - we don't really want to close, but to just
        /// hide the form.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            HideAndCancel();
            // Closing is always cancelled so the form and its control are reused; only Dispose
            // releases them.
            e.Cancel = true;
        }
        #endregion


        #region Private methods

        private void HideAndCancel()
        {
            // The cancel may have occurred by pressing a key when the cursor
            // was over the Inpefa control - and there may have been unsaved 
            // data, so cancel is pressed.
            if (inpefaControl != null)
            {
                // Recorded only when a control exists, so ShowForm can reset its contents on the
                // next show.
                cancelPressed = true;
            }
            Hide();
        }


        #endregion


        #region Private Data Members

        private Control inpefaControl = null;
        private bool cancelPressed = false;

        #endregion


    }
}
