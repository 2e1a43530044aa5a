namespace Alsator.Properties
{
    using System.CodeDom.Compiler;
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The plug-in's images and its ribbon configuration (Resources.resx).
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Alsator.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap alsator_logo_full
        {
            get { return (Bitmap)ResourceManager.GetObject("alsator_logo_full"); }
        }

        internal static Bitmap inpefa_icon_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("inpefa_icon_16x16"); }
        }

        internal static Bitmap inpefa_icon_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("inpefa_icon_32x32"); }
        }

        /// <summary>
        /// The ribbon configuration: one toggle button for Alsator.Ocean.InpefaCommand.
        /// </summary>
        internal static string InpefaRibbon
        {
            get { return ResourceManager.GetString("InpefaRibbon"); }
        }
    }
}
