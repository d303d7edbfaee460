/*
 * Zoom buttons for a SectionBox: each sets the viewport so that it spans the section line
 * horizontally and an elevation range from the hole or the contour vertically, then repaints the
 * box. A button does nothing while the box, its section line, the hole or its survey table is
 * missing, or, for the contour zoom, the contour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SharpCrossSection.Helpers;

namespace SharpCrossSection
{
    public class SectionGridToolbar : System.Windows.Forms.ToolStrip
    {
        private System.Windows.Forms.ToolStripButton btnGridScreen;
        private System.Windows.Forms.ToolStripButton btnGridVisible;
        private System.Windows.Forms.ToolStripButton btnViewExtend;
        private System.Windows.Forms.ToolStripButton btnViewExtendToContour;
        public SectionBox SectionControl { get; set; }
        public SectionGridToolbar()
        {
            InitializeComponent();
            this.Language();

        }
        public SectionGridToolbar(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.Language();

        }
        /// <summary>
        /// Only the tooltip of the hole-extent button is localized; the contour button keeps its
        /// designer text.
        /// </summary>
        private void Language()
        {
            this.btnViewExtend.ToolTipText = i18n.Get("btnViewExtend");
        }
        private void btnViewExtend_Click(object sender, EventArgs e)
        {

            if (SectionControl == null || SectionControl.SectionLine == null || SectionControl.props.Hole == null || SectionControl.props.Hole.SurveyTable == null) return;
            // pointX holds the section line's left and right edges. For example, with Left 100,
            // Right 900 and ExtendZ (200, 350), MaxElevation becomes 370 and the viewport runs
            // from 100 to 900, with a top of 400 and a bottom of 200.
            PointF pointX = new PointF(SectionControl.SectionLine.Left, SectionControl.SectionLine.Right);
            PointF pointY = SectionControl.props.Hole.ExtendZ;
            SectionControl.props.MaxElevation = (int)pointY.Y+20;
            SectionControl.viewport = RectangleF.FromLTRB(pointX.X, pointY.Y + 50, pointX.Y, pointY.X - 0);
            SectionControl.Invalidate();
         
        }

        private void btnViewExtendToContour_Click(object sender, EventArgs e)
        {
            if (SectionControl == null || SectionControl.SectionLine == null || SectionControl.props.Hole == null || SectionControl.props.Hole.SurveyTable == null || SectionControl.props.Contour == null) return;
            PointF pointX = new PointF(SectionControl.SectionLine.Left, SectionControl.SectionLine.Right);
            // The viewport is built the same way as for the hole extent, but MaxElevation is left
            // unchanged.
            PointF pointY = SectionControl.props.Contour.ExtendZ;
            SectionControl.viewport = RectangleF.FromLTRB(pointX.X, pointY.Y + 50, pointX.Y, pointY.X - 0);
            SectionControl.Invalidate();

        }


        private void InitializeComponent()
        {
            this.btnViewExtend = new System.Windows.Forms.ToolStripButton();
            this.btnViewExtendToContour = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // 
            // btnViewExtend
            // 
            this.btnViewExtend.AutoSize = false;
            this.btnViewExtend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnViewExtend.Image = ResourceIcon.earth;
            this.btnViewExtend.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnViewExtend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnViewExtend.Name = "btnViewExtend";
            this.btnViewExtend.Size = new System.Drawing.Size(50, 32);
            this.btnViewExtend.Text = "Zoom to Extend";
            this.btnViewExtend.Click += new System.EventHandler(this.btnViewExtend_Click);
            // 
            // btnViewExtendToContour
            // 
            this.btnViewExtendToContour.AutoSize = false;
            this.btnViewExtendToContour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnViewExtendToContour.Image = ResourceIcon.zoom_extent;
            this.btnViewExtendToContour.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnViewExtendToContour.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnViewExtendToContour.Name = "btnViewExtendToContour";
            this.btnViewExtendToContour.Size = new System.Drawing.Size(50, 32);
            this.btnViewExtendToContour.Text = "Zoom to Contour Extend";
            this.btnViewExtendToContour.Click += new System.EventHandler(this.btnViewExtendToContour_Click);

            // 
            // SectionGridToolbar
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnViewExtend,
            this.btnViewExtendToContour});
            this.ResumeLayout(false);

        }
    }
}
