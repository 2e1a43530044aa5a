/*
 * A Windows Forms control that accepts Petrel objects by drag and drop, keeps only those whose
 * exact runtime type is on a list, and shows the accepted object's display name and image. The
 * small drop target and the presentation box both send DragOver and DragDrop to the same two
 * handlers. DragOver sets the drag effect from IsAllowed, and DragDrop either stores the object
 * through Obj or shows an error box. The stored object lives in the presentation box's Tag, which
 * Obj reads back. Subclasses can override AddType, RemoveType and IsAllowed to change the
 * filtering.
 */
using Slb.Ocean.Core;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.UI;
using Slb.Ocean.Petrel.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alsator.Ocean
{
    class DropBox : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private DropTarget dropTarget;
        private PresentationBox presentationBox;
        /// <summary>
        /// Holds the accepted types. When it is empty, every object is rejected. A type may appear
        /// more than once, and RemoveType removes only one copy.
        /// </summary>
        protected List<Type> types;


        /// <summary>
        /// When this is null or empty, DisallowedMsg returns its built-in default text.
        /// </summary>
        protected string disallowedMsg;

        public DropBox()
        {
            this.InitializeComponent();
            this.types = new List<Type>();

            // Wiring both child controls means a drop on the icon or on the text box behaves the
            // same.
            this.dropTarget.DragDrop += new DragEventHandler(this.handle_DragDrop);
            this.dropTarget.DragOver += new DragEventHandler(this.handle_DragOver);
            this.presentationBox.DragDrop += new DragEventHandler(this.handle_DragDrop);
            this.presentationBox.DragOver += new DragEventHandler(this.handle_DragOver);
        }
        public virtual void AddType(Type type)
        {
            this.types.Add(type);
        }
        public virtual void RemoveType(Type type)
        {
            this.types.Remove(type);
        }
        public virtual bool IsAllowed(object obj)
        {
            // The match uses == on the exact runtime type, so an instance of a class derived from
            // a listed type is rejected. A null obj throws here.
            Type t = obj.GetType();
            foreach (Type t2 in types)
            {
                if (t2 == t)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// User-defined message shown when the user attempts to drop a disallowed object
        /// </summary>
        public string DisallowedMsg
        {
            get
            {
                if (!string.IsNullOrEmpty(this.disallowedMsg))
                    return this.disallowedMsg;
                else
                    return "The selected object is not of the required type.";
            }
            set { this.disallowedMsg = value; }
        }
        public object Obj
        {
            // Returns whatever SetPBox last put in Tag, including null.
            get { return this.presentationBox.Tag; }
            set { SetPBox(this.presentationBox, value); }
        }
        /// <summary>
        /// Set the Name, Image and the Tag of a PresentationBox
        /// </summary>
        public static void SetPBox(PresentationBox pBox, object obj)
        {
            string name = null;
            Image image = null;
            // Any failure in the name or image lookups is swallowed, so the box still gets its
            // Tag, perhaps with no text or image.
            try
            {
                if (obj != null)
                {
                    INameInfoFactory nameService = CoreSystem.GetService<INameInfoFactory>(obj);
                    if (nameService != null)
                    {
                        NameInfo nameInfo = nameService.GetNameInfo(obj);
                        if (nameInfo != null)
                            name = nameInfo.DisplayName;
                    }

                    IImageInfoFactory imageService = CoreSystem.GetService<IImageInfoFactory>(obj);
                    if (imageService != null)
                    {
                        ImageInfo imageInfo = imageService.GetImageInfo(obj);
                        if (imageInfo != null)
                        {
                            image = imageInfo.GetDisplayImage(new ImageInfoContext(false));
                            // Falls back to the generic type image when there is no
                            // object-specific display image.
                            if (image == null)
                                image = imageInfo.TypeImage;
                        }
                    }
                }
            }
            catch { }
            // These run after the try block, so Tag is always set. A null obj clears the text and
            // the image.
            pBox.Text = name;
            pBox.Image = image;
            pBox.Tag = obj;
        }

        private void handle_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                object obj = e.Data.GetData(typeof(object));
                if (this.IsAllowed(obj))
                {
                    this.Obj = obj;
                }
                else
                    this.ShowError(DisallowedMsg);
            }
            catch (Exception ex)
            {
                this.HandleException(ex, "dropping input object");
            }
        }
        private void handle_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                object obj = e.Data.GetData(typeof(object));
                // If the lookup throws, for example on a null object, the empty catch leaves the
                // effect unchanged.
                e.Effect = (this.IsAllowed(obj) ? DragDropEffects.All : DragDropEffects.None);
            }
            catch { }
        }
        protected void ShowError(string msg)
        {
            PetrelLogger.ErrorBox(msg);
        }
        protected void HandleException(Exception ex, string msg)
        {
            // For example, a drop failure shows "Error dropping input object:" followed by a
            // newline and the exception message.
            ShowError("Error " + msg + ":\n" + ex.Message);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dropTarget = new Slb.Ocean.Petrel.UI.DropTarget();
            this.presentationBox = new Slb.Ocean.Petrel.UI.Controls.PresentationBox();
            this.SuspendLayout();
            // 
            // dropTarget
            // 
            this.dropTarget.AllowDrop = true;
            this.dropTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dropTarget.Location = new System.Drawing.Point(0, 0);
            this.dropTarget.Name = "dropTarget";
            this.dropTarget.Size = new System.Drawing.Size(24, 24);
            this.dropTarget.TabIndex = 0;
            // 
            // presentationBox
            // 
            this.presentationBox.AllowDrop = true;
            this.presentationBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.presentationBox.Location = new System.Drawing.Point(30, 1);
            this.presentationBox.Name = "presentationBox";
            this.presentationBox.Size = new System.Drawing.Size(80, 22);
            this.presentationBox.TabIndex = 1;
            // 
            // DropBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropTarget);
            this.Controls.Add(this.presentationBox);
            this.Name = "DropBox";
            this.Size = new System.Drawing.Size(110, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
