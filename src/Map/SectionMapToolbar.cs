/*
 * A two-button tool strip that acts on the SectionMap assigned to SectionMapControl. One button
 * repaints the map; the other frames the section box's drill holes with a margin.
 * InitializeComponent builds the buttons before Language swaps in localized tooltips from i18n,
 * because Language writes to the button fields.
 */
using SharpCrossSection.Helpers;
using SharpCrossSection.Objects;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace SharpCrossSection.Map
{
    [DesignTimeVisible(true)]
    public class SectionMapToolbar : ToolStrip
    {
        private ToolStripButton btnRefresh;
        private ToolStripButton btnZoom;

        public SectionMap SectionMapControl { get; set; }

        public SectionMapToolbar()
        {
            InitializeComponent();

            Language();
        }

        public SectionMapToolbar(IContainer container)
        {
            container.Add(this);

            InitializeComponent();

            Language();
        }

        private void Language()
        {
            btnRefresh.ToolTipText = i18n.Get("btnRefresh");
            btnZoom.ToolTipText = i18n.Get("btnZoom");
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // With no map assigned, refresh does nothing.
            if (SectionMapControl == null) return;
            SectionMapControl.Invalidate();
        }

        private void btnZoom_Click(object sender, EventArgs e)
        {
            // Any exception in this block, such as from a missing map, section box or hole, is
            // caught and ignored.
            try
            {

                DrillHole drill = SectionMapControl.SectionControl.props.Hole;                
                SectionMapControl.viewport = drill.ExtendHoles;
                // One step out leaves a margin, so the outermost collars keep their marks and
                // labels inside the map.
                SectionMapControl.ZoomOut();

                // X is the plain midpoint of the extent; Y averages the absolute values of Top and
                // Bottom, which matches the midpoint only when both are non-negative.
                PointF center = new PointF((drill.ExtendHoles.Left + drill.ExtendHoles.Right) / 2.0f, (Math.Abs(drill.ExtendHoles.Top) + Math.Abs(drill.ExtendHoles.Bottom)) / 2.0f);
                SectionMapControl.SetCenter(center);
              

                SectionMapControl.Invalidate();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Builds two image-only 34 x 32 buttons that treat magenta as transparent, and adds them
        /// in refresh, then zoom, order while layout is suspended.
        /// </summary>
        public void InitializeComponent()
        {
            this.btnRefresh = new ToolStripButton();
            this.btnZoom = new ToolStripButton();
            this.SuspendLayout();

            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoSize = false;
            this.btnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = global::SharpCrossSection.ResourceIcon.redraw;
            this.btnRefresh.ImageScaling = ToolStripItemImageScaling.None;
            this.btnRefresh.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(34, 32);
            this.btnRefresh.Text = "Refresh Plan View";
            this.btnRefresh.ToolTipText = "Refresh Plan View";           
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);

            // 
            //btnZoom
            // 
            this.btnZoom.AutoSize = false;
            this.btnZoom.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnZoom.Image = ResourceIcon.zoom_extent;
            this.btnZoom.ImageScaling = ToolStripItemImageScaling.None;
            this.btnZoom.ImageTransparentColor = Color.Magenta;
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new Size(34, 32);
            this.btnZoom.Text = "Zoom";
            this.btnZoom.ToolTipText = "Zoom";
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);

            // Add buttons to toolbar
            this.Items.AddRange(new ToolStripItem[] { btnRefresh, btnZoom });

            this.ResumeLayout(false);
        }
    }
}
