/*
 * Backs a toggle command for the Inpefa form. Execute creates the form once and reuses it
 * afterwards, then shows or hides it according to the boolean "Parameters.State" context
 * parameter. GetState reports the toggle as on only while the form's Inpefa control exists and is
 * visible.
 */
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.Commands;
using Slb.Ocean.Petrel.Contexts;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.UI.Controls;
using Slb.Ocean.Petrel.DomainObject.Well;
using Slb.Ocean.Petrel.Workflow;
using Slb.Ocean.Basics;
using Slb.Ocean.Core;

namespace Alsator.Ocean
{
    public class InpefaCommandHandler : StateCommandHandler
    {
        #region Private Data Values
        private InpefaForm form;
        #endregion

        #region Constructors
        public InpefaCommandHandler()
        {
        }

        public override bool CanExecute(Context context)
        {
            return true;
        }

        public override void Execute(Context context)
        {
            if (form == null)
            {
                form = new InpefaForm();
            }

            if (context.GetParameter<bool>("Parameters.State"))
            {
                form.ShowForm();
            }
            else
            {
                form.Hide();
            }
        }

        public override bool GetState(Context context)
        {
            // The control is null after a workspace close resets the form, so the toggle reads off
            // until ShowForm rebuilds the control.
            return form != null && form.InpefaControl != null && form.InpefaControl.Visible;
        }
        #endregion
    }
}
