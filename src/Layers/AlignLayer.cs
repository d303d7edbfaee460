/*
 * A row control whose public fields the caller reads back after editing: the check box's Checked
 * and Text, the colour button's BackColor, the border box, and the AlignType kept in the align
 * button's Tag. Fill writes all of these, and each later edit (text typed, colour chosen, menu
 * item clicked) updates the same fields. Typed text reaches the public check box through the
 * TextChanged handler, which also fires when Fill sets the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SharpCrossSection.Layers
{
    /// <summary>
    /// One row of the layers dialog for one drawn object: visibility and text, colour, border and
    /// the text alignment. lbl_ID holds the object's ID.
    /// </summary>
    public class AlignLayer : UserControl
    {
        public enum AlignType
        {
            LeftTop,
            LeftMiddle,
            LeftBottom,
            RightTop,
            RightMiddle,
            RightBottom
        }

        public Label lbl_ID;
        public CheckBox chck_LayerName;
        public Button btn_Color;
        public CheckBox chck_Border;
        public Button btn_Align;
        private Label lbl_Type;
        private TextBox txt_LayerName;
        private ContextMenuStrip mnAlign;

        public AlignLayer()
        {
            InitializeComponent();
            // Each foreach pass has its own align variable, so every menu item's handler sets the
            // value it was built for; for example, the fifth item sets RightMiddle.
            foreach (AlignType align in Enum.GetValues(typeof(AlignType)))
                mnAlign.Items.Add(align.ToString(), null, (sender, e) => SetAlign(align));
        }

        /// <summary>
        /// Fills the row from a drawn object's settings.
        /// </summary>
        public void Fill(Guid id, string type, bool visible, string text, Color color, bool border, AlignType align)
        {
            lbl_ID.Text = id.ToString();
            lbl_Type.Text = type;
            chck_LayerName.Checked = visible;
            txt_LayerName.Text = text;
            btn_Color.BackColor = color;
            chck_Border.Checked = border;
            SetAlign(align);
        }

        private void SetAlign(AlignType align)
        {
            btn_Align.Tag = align;
            btn_Align.Text = align.ToString();
        }

        private void btn_Color_Click(object sender, EventArgs e)
        {
            using (ColorDialog colorDialog = new ColorDialog { Color = btn_Color.BackColor })
            {
                // Cancelling the dialog leaves the previous colour on the button.
                if (colorDialog.ShowDialog() == DialogResult.Cancel) return;
                btn_Color.BackColor = colorDialog.Color;
            }
        }

        private void btn_Align_Click(object sender, EventArgs e)
        {
            // Opens the alignment menu at the button's lower-left corner, just under it.
            mnAlign.Show(btn_Align, new Point(0, btn_Align.Height));
        }

        private void InitializeComponent()
        {
            this.lbl_ID = new Label();
            this.lbl_Type = new Label();
            this.chck_LayerName = new CheckBox();
            this.txt_LayerName = new TextBox();
            this.btn_Color = new Button();
            this.chck_Border = new CheckBox();
            this.btn_Align = new Button();
            this.mnAlign = new ContextMenuStrip();
            this.SuspendLayout();
            //
            // lbl_ID
            //
            this.lbl_ID.Name = "lbl_ID";
            this.lbl_ID.Visible = false;
            //
            // chck_LayerName: the box is the object's visibility; its text is edited in
            // txt_LayerName.
            //
            this.chck_LayerName.Location = new Point(4, 6);
            this.chck_LayerName.Name = "chck_LayerName";
            this.chck_LayerName.Size = new Size(18, 18);
            //
            // lbl_Type
            //
            this.lbl_Type.Location = new Point(24, 8);
            this.lbl_Type.Name = "lbl_Type";
            this.lbl_Type.Size = new Size(60, 18);
            //
            // txt_LayerName
            //
            this.txt_LayerName.Location = new Point(86, 4);
            this.txt_LayerName.Name = "txt_LayerName";
            this.txt_LayerName.Size = new Size(150, 22);
            this.txt_LayerName.TextChanged += (sender, e) => chck_LayerName.Text = txt_LayerName.Text;
            //
            // btn_Color
            //
            this.btn_Color.Location = new Point(242, 3);
            this.btn_Color.Name = "btn_Color";
            this.btn_Color.Size = new Size(60, 24);
            this.btn_Color.Text = "Color";
            this.btn_Color.Click += new EventHandler(this.btn_Color_Click);
            //
            // chck_Border
            //
            this.chck_Border.Location = new Point(308, 6);
            this.chck_Border.Name = "chck_Border";
            this.chck_Border.Size = new Size(70, 18);
            this.chck_Border.Text = "Border";
            //
            // btn_Align
            //
            this.btn_Align.Location = new Point(382, 3);
            this.btn_Align.Name = "btn_Align";
            this.btn_Align.Size = new Size(100, 24);
            this.btn_Align.Click += new EventHandler(this.btn_Align_Click);
            //
            // AlignLayer
            //
            this.Controls.AddRange(new Control[] {
                this.lbl_ID, this.chck_LayerName, this.lbl_Type, this.txt_LayerName,
                this.btn_Color, this.chck_Border, this.btn_Align });
            this.Name = "AlignLayer";
            this.Size = new Size(490, 30);
            this.ResumeLayout(false);
        }
    }
}
