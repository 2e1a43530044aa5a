// Plain stand-in for the Petrel/Ocean host: windows, window modes, the name and image services and
// the Petrel controls that the plug-in's window uses. Images are blank placeholders.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Slb.Ocean.Petrel.UI
{
    public class ToggleWindow
    {
    }

    public class ToggleWindows
    {
        public ToggleWindow Active { get; set; }
    }

    public class WindowMode
    {
        public WindowMode(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class WellKnownWindowModes
    {
        public static readonly WindowMode PickSelect = new WindowMode("PickSelect");
        public static readonly WindowMode Viewing = new WindowMode("Viewing");
        public static readonly WindowMode MeasureDistance = new WindowMode("MeasureDistance");
        public static readonly WindowMode Magnify = new WindowMode("Magnify");
        public static readonly WindowMode ManipulatePlane = new WindowMode("ManipulatePlane");
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(object source)
        {
            Source = source;
        }

        public object Source { get; private set; }
    }

    public class ImageChangedEventArgs : EventArgs
    {
        public ImageChangedEventArgs(object source)
        {
            Source = source;
        }

        public object Source { get; private set; }
    }

    public interface IAppearance
    {
        event EventHandler<TextChangedEventArgs> TextChanged;
        event EventHandler<ImageChangedEventArgs> ImageChanged;
        string Text { get; }
        Bitmap Image { get; }
    }

    public static class PetrelImages
    {
        public static readonly Bitmap OK = new Bitmap(16, 16);
        public static readonly Bitmap Apply = new Bitmap(16, 16);
        public static readonly Bitmap Cancel = new Bitmap(16, 16);
        public static readonly Bitmap Help = new Bitmap(16, 16);
    }

    public class NameInfo
    {
        public string DisplayName { get; set; }
    }

    public class ImageInfoContext
    {
        public ImageInfoContext(bool selected)
        {
        }
    }

    public class ImageInfo
    {
        public Bitmap TypeImage { get; set; }

        public Bitmap GetDisplayImage(ImageInfoContext context)
        {
            return null;
        }
    }

    public interface INameInfoFactory
    {
        NameInfo GetNameInfo(object obj);
    }

    public interface IImageInfoFactory
    {
        ImageInfo GetImageInfo(object obj);
    }

    /// <summary>Names and images of the stand-in's domain objects; every type has a blank image.</summary>
    internal class DomainObjectInfo : INameInfoFactory, IImageInfoFactory
    {
        public static readonly DomainObjectInfo Instance = new DomainObjectInfo();
        private static readonly Bitmap typeImage = new Bitmap(16, 16);

        public NameInfo GetNameInfo(object obj)
        {
            return new NameInfo { DisplayName = ((Slb.Ocean.Petrel.DomainObject.DomainObject)obj).Name };
        }

        public ImageInfo GetImageInfo(object obj)
        {
            return new ImageInfo { TypeImage = typeImage };
        }
    }

    /// <summary>The arrow button that takes the object dropped on it.</summary>
    public class DropTarget : Button
    {
        public DropTarget()
        {
            Text = "\u2192";
        }
    }
}

namespace Slb.Ocean.Petrel.UI.WellSection
{
    public class WellSectionWindow : Slb.Ocean.Petrel.UI.ToggleWindow
    {
    }

    public static class WellKnownWindowModes
    {
        public static readonly WindowMode CreateEditCurveFill = new WindowMode("CreateEditCurveFill");
        public static readonly WindowMode CreateEditMarkers = new WindowMode("CreateEditMarkers");
        public static readonly WindowMode EditWellTopTime = new WindowMode("EditWellTopTime");
        public static readonly WindowMode EditGhostCurve = new WindowMode("EditGhostCurve");
        public static readonly WindowMode PaintDiscreteLog = new WindowMode("PaintDiscreteLog");
        public static readonly WindowMode FloodFillDiscreteLog = new WindowMode("FloodFillDiscreteLog");
        public static readonly WindowMode PickDiscreteLogValue = new WindowMode("PickDiscreteLogValue");
        public static readonly WindowMode CreateEditContinuousLog = new WindowMode("CreateEditContinuousLog");
        public static readonly WindowMode CreateEditBitmapLog = new WindowMode("CreateEditBitmapLog");
        public static readonly WindowMode CreateEditComments = new WindowMode("CreateEditComments");
    }
}

namespace Slb.Ocean.Petrel.UI.Controls
{
    /// <summary>Shows an object's image and name.</summary>
    public class PresentationBox : Control
    {
        private Image image;

        public PresentationBox()
        {
            BackColor = SystemColors.Window;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
            int x = 3;
            if (image != null)
            {
                e.Graphics.DrawImage(image, x, (Height - image.Height) / 2);
                x += image.Width + 3;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), ForeColor, TextFormatFlags.VerticalCenter);
        }
    }

    public class ListBox : System.Windows.Forms.ListBox
    {
    }

    public class ToolTipHotspot : Label
    {
        public ToolTipHotspot(IContainer container)
        {
            container.Add(this);
            Text = "?";
        }
    }

    public abstract class ToolTipItemBase
    {
        public string Text { get; set; }
    }

    public class ToolTipItem : ToolTipItemBase
    {
        public FontStyle FontStyle { get; set; }
        public bool ShowBullet { get; set; }
        public int IndentLevel { get; set; }
    }

    public class ToolTipInfo
    {
        public readonly List<ToolTipItemBase> Items = new List<ToolTipItemBase>();
    }

    /// <summary>Shows the items of a ToolTipInfo as the tooltip of a control.</summary>
    public class ToolTipManager : Component, ISupportInitialize
    {
        private readonly ToolTip toolTip;

        public ToolTipManager(IContainer container)
        {
            container.Add(this);
            toolTip = new ToolTip(container);
        }

        public void SetToolTip(Control control, ToolTipInfo info)
        {
            toolTip.SetToolTip(control, string.Join("\n", info.Items.Select(i => i.Text).ToArray()));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
