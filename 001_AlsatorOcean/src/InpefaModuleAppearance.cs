/*
 * Supplies fixed display text for the Inpefa module: the name and the description return the same
 * literal, and no image resource or module link is given.
 */
using System;
using Slb.Ocean.Core;

namespace Alsator.Ocean
{
    internal class InpefaModuleAppearance : IModuleAppearance
    {

        #region IModuleAppearance Members

        public string Description
        {
            get { return "InpefaModule"; }
        }

        public string DisplayName
        {
            get { return "InpefaModule"; }
        }

        public string ImageResourceName
        {
            get { return null; }
        }

        public Uri ModuleUri
        {
            get { return null; }
        }

        #endregion
    }
}
