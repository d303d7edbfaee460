/*
 * Runs a toolbar of drawing tools that create, edit, reorder, restyle, delete and export the drawn
 * objects in SectionControl.props.DrawObjects. Each mode button calls the inherited
 * RemoveAllCheckedFromButtons, toggles its own Checked state and sets
 * SectionControl.ClickButtonEvent. The point, line and polygon buttons append a new object and
 * make it ActiveDrawingObject. Edit, delete, back, front and symbol then act on whichever object
 * is active and return early when there is none. Save passes the whole collection to the
 * IShapeFileExport resolved in the constructor. SectionControl must be set before any click,
 * because only the save handler checks it for null.
 */
using System;
using Ninject;
using System.Windows.Forms;
using SharpCrossSection.Options;
using SharpCrossSection.Services;
using SharpCrossSection.Objects;
using SharpCrossSection.Helpers;
using SharpCrossSection.Models;

namespace SharpCrossSection
{
    public class SectionDrawingToolbar : SectionToolStrip
    {
        private System.Windows.Forms.ToolStripButton btnDrawPolygon;
        private System.Windows.Forms.ToolStripButton btnDrawPoint;
        private System.Windows.Forms.ToolStripButton btnDrawLine;
        private System.Windows.Forms.ToolStripButton btnSelectObject;
        private System.Windows.Forms.ToolStripButton btnObjectLithology;
        private System.Windows.Forms.ToolStripButton btnDrawDelete;
        private System.Windows.Forms.ToolStripButton btnObjectFront;
        private System.Windows.Forms.ToolStripButton btnObjectEnd;
        private System.Windows.Forms.ToolStripButton btnObjectClip;
        private System.Windows.Forms.ToolStripButton btnDrawEdit;
        private System.Windows.Forms.ToolStripButton btnDrawSave;
        /// <summary>
        /// Export service resolved once per toolbar instance and reused for every save.
        /// </summary>
        private IShapeFileExport _shp;

        /// <summary>
        /// Shared view whose props hold the object list and the active object that these handlers
        /// change.
        /// </summary>
        public SectionBox SectionControl { get; set; }

        public SectionDrawingToolbar()
        {
            InitializeComponent();
            _shp = CompositionRoot.Resolve<IShapeFileExport>();
            // Runs after InitializeComponent, because the button fields are created there.
            Language();
        }

        private void Language()
        {
            this.btnDrawPoint.Text = i18n.Get("btnDrawPoint");
            this.btnDrawPoint.ToolTipText = i18n.Get("btnDrawPoint");

            this.btnDrawLine.Text = i18n.Get("btnDrawLine");
            this.btnDrawLine.ToolTipText = i18n.Get("btnDrawLine");

            this.btnDrawPolygon.Text = i18n.Get("btnDrawPolygon");
            this.btnDrawPolygon.ToolTipText = i18n.Get("btnDrawPolygon");

            this.btnSelectObject.Text = i18n.Get("btnSelectObject");
            this.btnSelectObject.ToolTipText = i18n.Get("btnSelectObject");

            this.btnObjectLithology.Text = i18n.Get("btnObjectLithology");
            this.btnObjectLithology.ToolTipText = i18n.Get("btnObjectLithology");

            this.btnDrawEdit.Text = i18n.Get("btnDrawEdit");
            this.btnDrawEdit.ToolTipText = i18n.Get("btnDrawEdit");

            this.btnDrawDelete.Text = i18n.Get("btnDrawDelete");
            this.btnDrawDelete.ToolTipText = i18n.Get("btnDrawDelete");

            this.btnObjectEnd.Text = i18n.Get("btnObjectEnd");
            this.btnObjectEnd.ToolTipText = i18n.Get("btnObjectEnd");

            this.btnObjectFront.Text = i18n.Get("btnObjectFront");
            this.btnObjectFront.ToolTipText = i18n.Get("btnObjectFront");

            // Only the tooltip is localized here; the button's Text keeps its designer value,
            // which the image-only display style does not show anyway.
            this.btnDrawSave.ToolTipText = i18n.Get("btnDrawSave");
        }

        private void btnDrawPoint_Click(object sender, EventArgs e)
        {
            SectionControl.Cursor = System.Windows.Forms.Cursors.Cross;
            RemoveAllCheckedFromButtons();
            // Checked is toggled rather than set to true, so its final state depends on what
            // RemoveAllCheckedFromButtons left on this button.
            btnDrawPoint.Checked = !btnDrawPoint.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.DrawPoint;

            // Every click appends a new, empty object, even if the previously active one never
            // received any vertices; the new object takes the section's current StartArea and
            // ViewPort.
            SectionControl.props.DrawObjects.Add(new DrawPoint() { StartArea = SectionControl.props.StartArea, ViewPort = SectionControl.props.ViewPort });
            // Count - 1 indexes the object just added: with 3 existing objects, the new one sits
            // at index 3 and becomes the target of later edit, delete and reorder clicks.
            SectionControl.props.ActiveDrawingObject = SectionControl.props.DrawObjects[SectionControl.props.DrawObjects.Count - 1];
        }

        private void btnDrawLine_Click(object sender, EventArgs e)
        {
            SectionControl.Cursor = System.Windows.Forms.Cursors.Cross;
            RemoveAllCheckedFromButtons();
            btnDrawLine.Checked = !btnDrawLine.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.DrawLine;

            SectionControl.props.DrawObjects.Add(new DrawLine() { StartArea = SectionControl.props.StartArea, ViewPort = SectionControl.props.ViewPort });
            SectionControl.props.ActiveDrawingObject = SectionControl.props.DrawObjects[SectionControl.props.DrawObjects.Count - 1];
        }

        private void btnDrawPolygon_Click(object sender, EventArgs e)
        {
            SectionControl.Cursor = System.Windows.Forms.Cursors.Cross;
            RemoveAllCheckedFromButtons();
            btnDrawPolygon.Checked = !btnDrawPolygon.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.DrawPolygon;

            SectionControl.props.DrawObjects.Add(new DrawPolygon() { StartArea = SectionControl.props.StartArea, ViewPort = SectionControl.props.ViewPort });
            SectionControl.props.ActiveDrawingObject = SectionControl.props.DrawObjects[SectionControl.props.DrawObjects.Count - 1];
        }

        private void btnSelectObject_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            btnSelectObject.Checked = !btnSelectObject.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Select;

            // Replaces any earlier selection with a fresh two-slot MouseInfo array.
            SectionControl._selectArea = new MouseInfo[2];
        }

        private void btnDrawEdit_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            btnDrawEdit.Checked = !btnDrawEdit.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Edit;

            // The mode has already changed by this point, so with no active object only the
            // Editable flag and the repaint are skipped.
            if (SectionControl.props.ActiveDrawingObject == null) return;
            SectionControl.props.ActiveDrawingObject.Editable = true;
            SectionControl.Invalidate();
        }

        private void btnDrawDelete_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            btnDrawDelete.Checked = !btnDrawDelete.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Delete;

            if (SectionControl.props.ActiveDrawingObject != null)
            {
                // The active object is then cleared, so later Edit, Front, Back and Symbol clicks
                // return early instead of acting on an object no longer in the list.
                SectionControl.props.DrawObjects.Remove(SectionControl.props.ActiveDrawingObject);
                SectionControl.props.ActiveDrawingObject = null;
                SectionControl.Invalidate();
            }
        }

        private void btnObjectEnd_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            btnObjectEnd.Checked = !btnObjectEnd.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.End;

            if (SectionControl.props.ActiveDrawingObject == null) return;
            // Remove followed by Insert at index 0 moves the active object to the start: [A, B, C]
            // with C active becomes [C, A, B].
            SectionControl.props.DrawObjects.Remove(SectionControl.props.ActiveDrawingObject);
            SectionControl.props.DrawObjects.Insert(0, SectionControl.props.ActiveDrawingObject);
            SectionControl.Invalidate();
        }

        private void btnObjectFront_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            btnObjectFront.Checked = !btnObjectFront.Checked;
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Front;

            if (SectionControl.props.ActiveDrawingObject == null) return;
            SectionControl.props.DrawObjects.Remove(SectionControl.props.ActiveDrawingObject);
            // Count is read after the Remove, so inserting at Count appends: [A, B, C] with A
            // active becomes [B, C, A].
            SectionControl.props.DrawObjects.Insert(SectionControl.props.DrawObjects.Count, SectionControl.props.ActiveDrawingObject);
            SectionControl.Invalidate();
        }

        private void btnObjectLithology_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            btnObjectLithology.Checked = !btnObjectLithology.Checked;
            // Switches to Default so that a pending drawing or edit mode does not stay active
            // while the symbol dialog is open.
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Default;

            if (SectionControl.props.ActiveDrawingObject == null) return;
            using (SharpStyleEditor.GeologyLithology frmEditSymbol = new SharpStyleEditor.GeologyLithology())
            {
                // Cancel, or closing without a selected code, leaves the active object unchanged
                // and skips the repaint.
                if (frmEditSymbol.ShowDialog() == DialogResult.Cancel) return;
                if (frmEditSymbol.lstCode.SelectedIndex < 0) return;
                // Both values are read before the using block disposes the dialog.
                SectionControl.props.ActiveDrawingObject.SymbolName = frmEditSymbol.lstCode.SelectedItem.ToString();
                SectionControl.props.ActiveDrawingObject.LithologyCode = frmEditSymbol.ActiveLithology;
            }
            SectionControl.Invalidate();
        }

        private void btnDrawSave_Click(object sender, EventArgs e)
        {
            // The only handler here that tolerates a missing SectionControl.
            if (SectionControl == null) return;
            using (SaveFileDialog shapeFileDlg = new SaveFileDialog 
            { 
                Filter = "Save 3D Shapefile|*.shp"
            })
            {
                if (shapeFileDlg.ShowDialog() == DialogResult.Cancel) return;
                // Exports the whole DrawObjects collection, not just the active object.
                _shp.Save(shapeFileDlg.FileName, SectionControl.props.DrawObjects);
            }
        }

        private void btnObjectClip_Click(object sender, EventArgs e)
        {
            RemoveAllCheckedFromButtons();
            btnObjectClip.Checked = !btnObjectClip.Checked;
            // Clip only sets the mode; nothing is changed here.
            SectionControl.ClickButtonEvent = SectionBox.ClickEvent.Clip;
        }

        /// <summary>
        /// Builds eleven fixed-size 34x32 image-only buttons and wires their Click events. The
        /// toolbar order comes from the final AddRange (point, line, polygon, edit, delete, back,
        /// front, clip, select, symbol, save), not from the field order.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDrawPoint = new System.Windows.Forms.ToolStripButton();
            this.btnDrawLine = new System.Windows.Forms.ToolStripButton();
            this.btnDrawPolygon = new System.Windows.Forms.ToolStripButton();
            this.btnSelectObject = new System.Windows.Forms.ToolStripButton();
            this.btnObjectLithology = new System.Windows.Forms.ToolStripButton();
            this.btnDrawEdit = new System.Windows.Forms.ToolStripButton();
            this.btnDrawDelete = new System.Windows.Forms.ToolStripButton();
            this.btnObjectEnd = new System.Windows.Forms.ToolStripButton();
            this.btnObjectFront = new System.Windows.Forms.ToolStripButton();
            this.btnObjectClip = new System.Windows.Forms.ToolStripButton();
            this.btnDrawSave = new ToolStripButton();
            this.SuspendLayout();

            //
            // btnDrawPoint
            //
            this.btnDrawPoint.AutoSize = false;
            this.btnDrawPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDrawPoint.Image = global::SharpCrossSection.ResourceIcon.point_create;
            this.btnDrawPoint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDrawPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawPoint.Name = "btnDrawPoint";
            this.btnDrawPoint.Size = new System.Drawing.Size(34, 32);
            this.btnDrawPoint.Text = "Create Point";
            this.btnDrawPoint.ToolTipText = "Create Point";
            this.btnDrawPoint.Click += new System.EventHandler(this.btnDrawPoint_Click);

            //
            // btnDrawLine
            //
            this.btnDrawLine.AutoSize = false;
            this.btnDrawLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDrawLine.Image = global::SharpCrossSection.ResourceIcon.line_create;
            this.btnDrawLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDrawLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawLine.Name = "btnDrawLine";
            this.btnDrawLine.Size = new System.Drawing.Size(34, 32);
            this.btnDrawLine.Text = "Create Line";
            this.btnDrawLine.ToolTipText = "Create Line";
            this.btnDrawLine.Click += new System.EventHandler(this.btnDrawLine_Click);

            //
            // btnDrawPolygon
            //
            this.btnDrawPolygon.AutoSize = false;
            this.btnDrawPolygon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDrawPolygon.Image = global::SharpCrossSection.ResourceIcon.polygon_create;
            this.btnDrawPolygon.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDrawPolygon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawPolygon.Name = "btnDrawPolygon";
            this.btnDrawPolygon.Size = new System.Drawing.Size(34, 32);
            this.btnDrawPolygon.Text = "Create Polygon";
            this.btnDrawPolygon.ToolTipText = "Create Polygon";
            this.btnDrawPolygon.Click += new System.EventHandler(this.btnDrawPolygon_Click);

            //
            // btnSelectObject
            //
            this.btnSelectObject.AutoSize = false;
            this.btnSelectObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSelectObject.Image = global::SharpCrossSection.ResourceIcon.select_icon;
            this.btnSelectObject.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelectObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectObject.Name = "btnSelectObject";
            this.btnSelectObject.Size = new System.Drawing.Size(34, 32);
            this.btnSelectObject.Text = "Select";
            this.btnSelectObject.ToolTipText = "Select";
            this.btnSelectObject.Click += new System.EventHandler(this.btnSelectObject_Click);

            //
            // btnObjectLithology
            //
            this.btnObjectLithology.AutoSize = false;
            this.btnObjectLithology.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnObjectLithology.Image = global::SharpCrossSection.ResourceIcon.style;
            this.btnObjectLithology.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnObjectLithology.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnObjectLithology.Name = "btnObjectLithology";
            this.btnObjectLithology.Size = new System.Drawing.Size(34, 32);
            this.btnObjectLithology.Text = "Symbol";
            this.btnObjectLithology.ToolTipText = "Symbol";
            this.btnObjectLithology.Click += new System.EventHandler(this.btnObjectLithology_Click);

            //
            // btnDrawEdit
            //
            this.btnDrawEdit.AutoSize = false;
            this.btnDrawEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDrawEdit.Image = global::SharpCrossSection.ResourceIcon.shape_square_edit;
            this.btnDrawEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDrawEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawEdit.Name = "btnDrawEdit";
            this.btnDrawEdit.Size = new System.Drawing.Size(34, 32);
            this.btnDrawEdit.Text = "Edit";
            this.btnDrawEdit.ToolTipText = "Edit";
            this.btnDrawEdit.Click += new System.EventHandler(this.btnDrawEdit_Click);

            //
            // btnDrawDelete
            //
            this.btnDrawDelete.AutoSize = false;
            this.btnDrawDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDrawDelete.Image = global::SharpCrossSection.ResourceIcon.shape_square_delete;
            this.btnDrawDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDrawDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawDelete.Name = "btnDrawDelete";
            this.btnDrawDelete.Size = new System.Drawing.Size(34, 32);
            this.btnDrawDelete.Text = "Delete";
            this.btnDrawDelete.ToolTipText = "Delete";
            this.btnDrawDelete.Click += new System.EventHandler(this.btnDrawDelete_Click);

            //
            // btnObjectEnd
            //
            this.btnObjectEnd.AutoSize = false;
            this.btnObjectEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnObjectEnd.Image = global::SharpCrossSection.ResourceIcon.shape_move_back;
            this.btnObjectEnd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnObjectEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnObjectEnd.Name = "btnObjectEnd";
            this.btnObjectEnd.Size = new System.Drawing.Size(34, 32);
            this.btnObjectEnd.Text = "To Back";
            this.btnObjectEnd.ToolTipText = "To Back";
            this.btnObjectEnd.Click += new System.EventHandler(this.btnObjectEnd_Click);

            //
            // btnObjectFront
            //
            this.btnObjectFront.AutoSize = false;
            this.btnObjectFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnObjectFront.Image = global::SharpCrossSection.ResourceIcon.shape_move_front;
            this.btnObjectFront.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnObjectFront.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnObjectFront.Name = "btnObjectFront";
            this.btnObjectFront.Size = new System.Drawing.Size(34, 32);
            this.btnObjectFront.Text = "To Front";
            this.btnObjectFront.ToolTipText = "To Front";
            this.btnObjectFront.Click += new System.EventHandler(this.btnObjectFront_Click);

            //
            // btnObjectClip
            //
            this.btnObjectClip.AutoSize = false;
            this.btnObjectClip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnObjectClip.Image = global::SharpCrossSection.ResourceIcon.shape_move_front;
            this.btnObjectClip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnObjectClip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnObjectClip.Name = "btnObjectClip";
            this.btnObjectClip.Size = new System.Drawing.Size(34, 32);
            this.btnObjectClip.Text = "Clip";
            this.btnObjectClip.ToolTipText = "Clip";
            this.btnObjectClip.Click += new System.EventHandler(this.btnObjectClip_Click);

            ///
            /// btnDrawSave
            ///
            this.btnDrawSave.AutoSize = false;
            this.btnDrawSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDrawSave.Image = global::SharpCrossSection.ResourceIcon.save;
            this.btnDrawSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDrawSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDrawSave.Name = "btnDrawSave";
            this.btnDrawSave.Size = new System.Drawing.Size(34, 32);
            this.btnDrawSave.Text = "Save Drawn Objects";
            this.btnDrawSave.ToolTipText = "Save Drawn Objects";
            this.btnDrawSave.Click += new System.EventHandler(this.btnDrawSave_Click);

            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDrawPoint, 
            this.btnDrawLine, 
            this.btnDrawPolygon, 
            this.btnDrawEdit, 
            this.btnDrawDelete, 
            this.btnObjectEnd, 
            this.btnObjectFront,
            this.btnObjectClip,
            this.btnSelectObject, 
            this.btnObjectLithology,
            this.btnDrawSave});
            this.ResumeLayout(false);
        }
    }
}
