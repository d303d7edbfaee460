/*
 * Builds a modal dialog with one AlignLayer row per drawn object, filled from that object's
 * settings. Layers keeps the rows in DrawObjects order, and each row's lbl_ID holds its object's
 * ID. OK and Cancel close the dialog with their DialogResult.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SharpCrossSection.Objects;

namespace SharpCrossSection.Layers
{
    /// <summary>
    /// Lists every drawn object of the section as a row; the caller applies the rows after OK.
    /// </summary>
    public class ObjectLayers : Form
    {
        private FlowLayoutPanel pnlLayers;
        private Button btnOK;
        private Button btnCancel;

        public List<AlignLayer> Layers { get; } = new List<AlignLayer>();

        public ObjectLayers(SectionBox sectionControl)
        {
            InitializeComponent();
            foreach (DrawingObject drawingObject in sectionControl.props.DrawObjects)
            {
                AlignLayer layer = new AlignLayer();
                layer.Fill(drawingObject.ID, drawingObject.Type, drawingObject.Visible, drawingObject.Text,
                    drawingObject.Color, drawingObject.Border, drawingObject.Align);
                Layers.Add(layer);
                pnlLayers.Controls.Add(layer);
            }
        }

        private void InitializeComponent()
        {
            this.pnlLayers = new FlowLayoutPanel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // pnlLayers
            //
            this.pnlLayers.AutoScroll = true;
            this.pnlLayers.FlowDirection = FlowDirection.TopDown;
            this.pnlLayers.WrapContents = false;
            this.pnlLayers.Location = new Point(8, 8);
            this.pnlLayers.Name = "pnlLayers";
            this.pnlLayers.Size = new Size(510, 260);
            //
            // btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(362, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 26);
            this.btnOK.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(443, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.Text = "Cancel";
            //
            // ObjectLayers
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(526, 310);
            this.Controls.AddRange(new Control[] { this.pnlLayers, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ObjectLayers";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Layers";
            this.ResumeLayout(false);
        }
    }
}
