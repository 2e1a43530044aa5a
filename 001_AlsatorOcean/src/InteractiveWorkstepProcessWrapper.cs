/*
 * Supplies the window modes a wrapped workstep offers, chosen from whichever toggle window is
 * active: well-section editing modes for a well section window, otherwise general viewing and
 * picking modes. The constructor only hands the workstep to the base wrapper.
 */
using System.Collections.Generic;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.UI.WellSection;
using Slb.Ocean.Petrel.Workflow;
using WellKnownWindowModes = Slb.Ocean.Petrel.UI.WellKnownWindowModes;
using WellSectionModes = Slb.Ocean.Petrel.UI.WellSection.WellKnownWindowModes;

namespace Alsator.Ocean
{
    internal class InteractiveWorkstepProcessWrapper : WorkstepProcessWrapper
    {
        public InteractiveWorkstepProcessWrapper(Workstep workstep)
            : base(workstep)
        { }

        protected override IEnumerable<WindowMode> WindowModesCore
        {
            get
            {
                // Each read builds a fresh array from the window active at that moment, so the
                // modes follow window switches.
                if (PetrelProject.ToggleWindows.Active is WellSectionWindow)
                {
                    // Viewing plus ten well-section editing modes, such as markers, curve fills,
                    // discrete-log painting and comments.
                    return new WindowMode[]
                        {
                            WellKnownWindowModes.Viewing,
                            WellSectionModes.CreateEditCurveFill,
                            WellSectionModes.CreateEditMarkers,
                            WellSectionModes.EditWellTopTime,
                            WellSectionModes.EditGhostCurve,
                            WellSectionModes.PaintDiscreteLog,
                            WellSectionModes.FloodFillDiscreteLog,
                            WellSectionModes.PickDiscreteLogValue,
                            WellSectionModes.CreateEditContinuousLog,
                            WellSectionModes.CreateEditBitmapLog,
                            WellSectionModes.CreateEditComments
                        };
                }

                // Any other window, or none (null fails the is test), gets these five general
                // modes.
                return new WindowMode[] { WellKnownWindowModes.PickSelect, WellKnownWindowModes.Viewing, WellKnownWindowModes.MeasureDistance, WellKnownWindowModes.Magnify, WellKnownWindowModes.ManipulatePlane };
            }
        }
    }
}
