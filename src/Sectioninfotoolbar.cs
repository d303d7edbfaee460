/*
 * Toolbar over a SectionBox that switches its click mode between hole planning and default,
 * reports the planned hole through a drop-down, and edits drawn layers through a dialog. Each mode
 * button clears every checked button before checking itself, so only one mode shows as selected,
 * and then sets SectionControl.ClickButtonEvent. Info and Copy act only when the hole's start, end
 * and real location are all set. SectionControl must be assigned before any button is used.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using SharpCrossSection.Helpers;
using System.Collections.Generic;
using SharpCrossSection.Layers;

namespace SharpCrossSection
{
    public class SectionInfoToolbar : SectionToolStrip
    {
        public SectionBox SectionControl { get; set; }
        private ToolStripButton btnHolePlanning;
        private ToolStripSplitButton btnHolePlanningFeature;
        private ToolStripMenuItem btnHolePlanningInfo;
        private ToolStripMenuItem btnHolePlanningCopy;
        private ToolStripButton btnDefault;
        private ToolStripButton btnLayer;
        public SectionInfoToolbar() : base()
        {
            InitializeComponent();
            Language();
        }
        private void Language()
        {
            this.btnHolePlanning.Text = i18n.Get("btnHolePlanning");
            this.btnHolePlanning.ToolTipText = i18n.Get("btnHolePlanning");
            this.btnHolePlanningFeature.Text = i18n.Get("btnHolePlanningFeature");
            this.btnHolePlanningFeature.ToolTipText = i18n.Get("btnHolePlanningFeature");
            this.btnHolePlanningInfo.Text = i18n.Get("btnHolePlanningInfo");
            this.btnHolePlanningCopy.Text = i18n.Get("btnHolePlanningCopy");
            this.btnDefault.Text = i18n.Get("btnDefault");
            this.btnDefault.ToolTipText = i18n.Get("btnDefault");
            this.btnLayer.ToolTipText = i18n.Get("btnLayer");
        }
        private void btnHolePlanning_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            // RemoveAllCheckedFromButtons has just cleared this button, so the toggle always
            // leaves it checked.
            btnHolePlanning.Checked = !btnHolePlanning.Checked;
            // Clearing both ends starts a new hole, so Info and Copy do nothing until both are set
            // again.
            SectionControl.props.HolePlanning.Location = null;
            SectionControl.props.HolePlanning.LocationEnd = null;
            SectionControl.props.HolePlanning.Visible = true;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.HolePlanning;
        }
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Restores the normal cursor that another mode may have changed on the control.
            SectionControl.Cursor = Cursors.Default;
            RemoveAllCheckedFromButtons();
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Default;
            btnDefault.Checked = true;
        }
        private void btnHolePlanningInfo_Click(object sender, EventArgs e)
        {
            // All four values must be non-null, since each is read into the message; when any is
            // missing, the click shows nothing at all.
            if (SectionControl.props.HolePlanning != null && SectionControl.props.HolePlanning.Location != null &&
                SectionControl.props.HolePlanning.LocationEnd != null && SectionControl.props.HolePlanning.LocationReal != null)
            {
                String info = "Inverse of Azimuth:" + SectionControl.props.Azimuth + "\n" +
                              "Looking Coordinates of Start" + SectionControl.props.HolePlanning.Location._coordinate + "\n" +
                              "Looking Coordinates of Finish" + SectionControl.props.HolePlanning.LocationEnd._coordinate + "\n" +
                              "Max / Min Elevation" + SectionControl.props.HolePlanning.Location._z + " / " + SectionControl.props.HolePlanning.LocationEnd._z + "\n" +
                              "Real Coordinate" + SectionControl.props.HolePlanning.LocationReal;

                MessageBox.Show(info, "Info");
            }
        }
        private void btnHolePlanningCopy_Click(object sender, EventArgs e)
        {
            if (SectionControl.props.HolePlanning != null && SectionControl.props.HolePlanning.Location != null &&
                 SectionControl.props.HolePlanning.LocationEnd != null && SectionControl.props.HolePlanning.LocationReal != null)
            {
                // Builds the same text as the Info item, but puts it on the clipboard instead of
                // showing it.
                String info = "Inverse of Azimuth:" + SectionControl.props.Azimuth + "\n" +
                              "Looking Coordinates of Start" + SectionControl.props.HolePlanning.Location._coordinate + "\n" +
                              "Looking Coordinates of Finish" + SectionControl.props.HolePlanning.LocationEnd._coordinate + "\n" +
                              "Max / Min Elevation" + SectionControl.props.HolePlanning.Location._z + " / " + SectionControl.props.HolePlanning.LocationEnd._z + "\n" +
                              "Real Coordinate" + SectionControl.props.HolePlanning.LocationReal;
                Clipboard.SetText(info);
            }
        }
        private void btnLayer_Click(object sender, EventArgs e)
        {
            // The dialog is disposed only after its layer rows have been read, because the loop
            // below reads them after ShowDialog returns.
            using (ObjectLayers objectLayers = new ObjectLayers(SectionControl))
            {
                DialogResult result = objectLayers.ShowDialog();
                // Cancel discards the edits made in the dialog; any other result applies them.
                if (result == DialogResult.Cancel) return;
                foreach (var item in objectLayers.Layers)
                {
                    // Each dialog row carries its draw object's ID as text in lbl_ID; new Guid
                    // throws if that text is not a valid GUID.
                    var drawObject = SectionControl.props.DrawObjects.Where(m => m.ID == new Guid(item.lbl_ID.Text));
                    // A row whose ID matches no draw object is skipped; if several objects share
                    // the ID, each of them gets the row's values.
                    if (drawObject.Count() < 1) continue;
                    foreach (var drawingObject in drawObject)
                    {
                        drawingObject.Visible = item.chck_LayerName.Checked;
                        drawingObject.Text = item.chck_LayerName.Text;
                        drawingObject.Color = item.btn_Color.BackColor;
                        drawingObject.Border = item.chck_Border.Checked;
                        // btn_Align.Tag must hold an AlignLayer.AlignType value, or this unboxing
                        // cast throws.
                        drawingObject.Align = (AlignLayer.AlignType)item.btn_Align.Tag;
                    }
                }
                // The control repaints once, after all rows have been applied.
                SectionControl.Invalidate();
            }
        }

        /// <summary>
        /// The order in the final Items.AddRange sets the strip order: hole planning, the hole info
        /// drop-down, default, then layers.
        /// </summary>
        private void InitializeComponent()
        {

            this.btnHolePlanning = new ToolStripButton();
            this.btnHolePlanningFeature = new ToolStripSplitButton();
            this.btnHolePlanningInfo = new ToolStripMenuItem();
            this.btnHolePlanningCopy = new ToolStripMenuItem();
            this.btnDefault = new ToolStripButton();
            this.btnLayer = new ToolStripButton();
            this.SuspendLayout();

            this.btnHolePlanning.AutoSize = false;
            this.btnHolePlanning.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHolePlanning.Image = global::SharpCrossSection.ResourceIcon.line;
            this.btnHolePlanning.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHolePlanning.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnHolePlanning.Name = "btnHolePlanning";
            this.btnHolePlanning.Size = new global::System.Drawing.Size(34, 32);
            this.btnHolePlanning.Text = "Hole Planning";
            this.btnHolePlanning.ToolTipText = "Hole Planning";
            this.btnHolePlanning.Click += new global::System.EventHandler(this.btnHolePlanning_Click);

            this.btnHolePlanningFeature.AutoSize = false;
            this.btnHolePlanningFeature.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHolePlanningFeature.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
                this.btnHolePlanningInfo,
                this.btnHolePlanningCopy});
            this.btnHolePlanningFeature.Image = global::SharpCrossSection.ResourceIcon.plugin;
            this.btnHolePlanningFeature.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnHolePlanningFeature.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnHolePlanningFeature.Name = "btnHolePlanningFeature";
            this.btnHolePlanningFeature.Size = new global::System.Drawing.Size(50, 32);
            this.btnHolePlanningFeature.Text = "Hole Info";
            this.btnHolePlanningFeature.ToolTipText = "Hole Info";

            this.btnHolePlanningInfo.Name = "btnHolePlanningInfo";
            this.btnHolePlanningInfo.Size = new global::System.Drawing.Size(102, 22);
            this.btnHolePlanningInfo.Text = "Info";
            this.btnHolePlanningInfo.Click += new global::System.EventHandler(this.btnHolePlanningInfo_Click);

            this.btnHolePlanningCopy.Name = "btnHolePlanningCopy";
            this.btnHolePlanningCopy.Size = new global::System.Drawing.Size(102, 22);
            this.btnHolePlanningCopy.Text = "Copy";
            this.btnHolePlanningCopy.Click += new global::System.EventHandler(this.btnHolePlanningCopy_Click);

            this.btnDefault.AutoSize = false;
            this.btnDefault.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDefault.Image = global::SharpCrossSection.ResourceIcon.cursor;
            this.btnDefault.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDefault.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new global::System.Drawing.Size(34, 32);
            this.btnDefault.Text = "Default";
            this.btnDefault.ToolTipText = "Default";
            this.btnDefault.Click += new global::System.EventHandler(this.btnDefault_Click);

            this.btnLayer.AutoSize = false;
            this.btnLayer.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLayer.Image = global::SharpCrossSection.ResourceIcon.layers;
            this.btnLayer.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLayer.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnLayer.Name = "btnLayer";
            this.btnLayer.Size = new global::System.Drawing.Size(34, 32);
            this.btnLayer.Text = "Layers";
            this.btnLayer.ToolTipText = "Layers";
            this.btnLayer.Click += new global::System.EventHandler(this.btnLayer_Click);

            this.Items.AddRange(new ToolStripItem[] {
                this.btnHolePlanning,
                this.btnHolePlanningFeature,
                this.btnDefault,
                this.btnLayer});
            this.ResumeLayout(false);
        }
    }
}
