/*
 * Provides a right-click menu with one "Objects" entry whose four sub-items each switch the
 * attached SectionBox into a placement mode for the scale bar, north arrow, caption or legend.
 * Both constructors build the items first and then overwrite their designer text with i18n
 * strings. The handlers only change ClickButtonEvent and do no placement themselves. They
 * dereference SectionControl directly, so it must be assigned before the menu is shown.
 */
using System;
using System.Windows.Forms;
using SharpCrossSection.Helpers;

namespace SharpCrossSection
{
    public class SectionContextMenu : ContextMenuStrip
    {
        private ToolStripMenuItem mnObjects;
        private ToolStripMenuItem mnScalebarLocation;
        private ToolStripMenuItem mnNorthArrow;
        private ToolStripMenuItem mnTitleLocation;
        private ToolStripMenuItem mnLegendLocation;

        /// <summary>
        /// Target whose ClickButtonEvent the sub-items set; no handler checks it for null.
        /// </summary>
        public SectionBox SectionControl { get; set; }

        public SectionContextMenu()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the menu item fields are still null until
            // it has run.
            Language();
        }

        /// <summary>
        /// Designer constructor that adds the menu to the container, so it is disposed together
        /// with the container's other components.
        /// </summary>
        public SectionContextMenu(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();

            Language();
        }

        private void Language()
        {
            this.mnObjects.Text = i18n.Get("mnObjects");
            this.mnScalebarLocation.Text = i18n.Get("mnScalebarLocation");
            this.mnNorthArrow.Text = i18n.Get("mnNorthArrow");
            this.mnTitleLocation.Text = i18n.Get("mnTitleLocation");
            this.mnLegendLocation.Text = i18n.Get("mnLegendLocation");
        }

        private void mnScalebarLocation_Click(Object sender, EventArgs e)
        {
            // Only the mode is switched here; each of the four handlers differs only in the enum
            // value it assigns.
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.ScaleBar;
        }
        private void mnNorthArrow_Click(Object sender, EventArgs e)
        {
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.NorthArrow;
        }
        private void mnTitleLocation_Click(Object sender, EventArgs e)
        {
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Caption;
        }
        private void mnLegendLocation_Click(Object sender, EventArgs e)
        {
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Legend;
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.mnScalebarLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNorthArrow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTitleLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLegendLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            //
            // mnObjects
            //
            this.mnObjects.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnScalebarLocation,
                this.mnNorthArrow,
                this.mnTitleLocation,
                this.mnLegendLocation});
            this.mnObjects.Name = "mnObjects";
            this.mnObjects.Size = new System.Drawing.Size(166, 22);
            this.mnObjects.Text = "Objects";
            //
            // mnScalebarLocation
            //
            this.mnScalebarLocation.Name = "mnScalebarLocation";
            this.mnScalebarLocation.Size = new System.Drawing.Size(167, 22);
            this.mnScalebarLocation.Text = "Scalebar Location";
            this.mnScalebarLocation.Click += new System.EventHandler(this.mnScalebarLocation_Click);
            //
            // mnNorthArrow
            //
            this.mnNorthArrow.Name = "mnNorthArrow";
            this.mnNorthArrow.Size = new System.Drawing.Size(167, 22);
            this.mnNorthArrow.Text = "North Arrow";
            this.mnNorthArrow.Click += new System.EventHandler(this.mnNorthArrow_Click);
            //
            // mnTitleLocation
            //
            this.mnTitleLocation.Name = "mnTitleLocation";
            this.mnTitleLocation.Size = new System.Drawing.Size(167, 22);
            this.mnTitleLocation.Text = "Title Location";
            this.mnTitleLocation.Click += new System.EventHandler(this.mnTitleLocation_Click);
            //
            // mnLegendLocation
            //
            this.mnLegendLocation.Name = "mnLegendLocation";
            this.mnLegendLocation.Size = new System.Drawing.Size(167, 22);
            this.mnLegendLocation.Text = "Legend Location";
            this.mnLegendLocation.Click += new System.EventHandler(this.mnLegendLocation_Click);
            //
            // this
            //
            this.Items.AddRange(new ToolStripItem[] {
                this.mnObjects});
            this.ResumeLayout(false);
        }
    }
}
