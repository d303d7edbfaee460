/*
 * Toolbar that pans and rescales an attached SectionBox. Four arrow buttons shift the control's
 * viewport by a fraction of the viewport's width or height, a text box sets that fraction, and a
 * combo box sets the control's UnitScale. After each change the control is invalidated so it
 * repaints. SectionControl must be assigned before any item is used, because the handlers
 * dereference it without a check.
 */
using System;
using System.Windows.Forms;
using SharpCrossSection.Helpers;
using System.ComponentModel;

namespace SharpCrossSection
{
    [DesignTimeVisible(true)]
    public class SectionMovingToolbar : ToolStrip
    {
        #region Temel
        public SectionBox SectionControl { get; set; }
        private ToolStripButton btnLeft;
        private ToolStripButton btnBottom;
        private ToolStripButton btnRight;
        private ToolStripButton btnTop;
        private ToolStripComboBox cmbScaleList;
        private ToolStripTextBox txtArrowStep;
        /// <summary>
        /// Fraction of the viewport size moved per arrow click; 0.1 matches the step box's initial
        /// text.
        /// </summary>
        private float _step = 0.1f;
        public float Step
        {
            get { return _step; }
            set { _step = value; }
        }
        /// <summary>
        /// Language runs after InitializeComponent because it overwrites the button texts that the
        /// setup code assigns.
        /// </summary>
        public SectionMovingToolbar() : base()
        {
            Enabled = true;
            InitializeComponent();
            Language();
        }
        public void SetScale(float scale)
        {
            // FindStringExact matches the whole item text, so 100 does not pick 1000. When nothing
            // matches, the index becomes -1 and UnitScale is left unchanged.
            cmbScaleList.SelectedIndex = cmbScaleList.FindStringExact(scale.ToString());
        }
        #endregion

        /// <summary>
        /// Adding the toolbar to the container means the container disposes it along with its other
        /// components.
        /// </summary>
        protected SectionMovingToolbar(IContainer container)
        {
            container.Add(this);
            Enabled = true;
            InitializeComponent();
            Language();
        }

        private void Language()
        {
            btnLeft.Text = i18n.Get("btnLeft");
            btnLeft.ToolTipText = i18n.Get("btnLeft");
            btnRight.Text = i18n.Get("btnRight");
            btnRight.ToolTipText = i18n.Get("btnRight");
            btnTop.Text = i18n.Get("btnTop");
            btnTop.ToolTipText = i18n.Get("btnTop");
            btnBottom.Text = i18n.Get("btnBottom");
            btnBottom.ToolTipText = i18n.Get("btnBottom");
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            // Worked example: a viewport 200 wide with a step of 0.1 gives x = -20, so the
            // viewport's X drops by 20.
            float x = -(SectionControl.viewport.Width * _step);
            SectionControl.viewport.Offset(x, 0);
            SectionControl.Invalidate();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            float x = +(SectionControl.viewport.Width * _step);
            SectionControl.viewport.Offset(x, 0);
            SectionControl.Invalidate();
        }

        private void btnTop_Click(object sender, EventArgs e)
        {
            // Uses the height, not the width, so a vertical step is the same fraction of the
            // visible extent as a horizontal one.
            float y = -(SectionControl.viewport.Height * _step);
            SectionControl.viewport.Offset(0, y);
            SectionControl.Invalidate();
        }

        private void btnBottom_Click(object sender, EventArgs e)
        {
            float y = +(SectionControl.viewport.Height * _step);
            SectionControl.viewport.Offset(0, y);
            SectionControl.Invalidate();
        }

        private void cmbScaleList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SetScale can set the index to -1 when nothing matches, and SelectedItem is then
            // null, so this return prevents a crash on the next line.
            if (cmbScaleList.SelectedIndex < 0) return;
            SectionControl.UnitScale = Convert.ToSingle(cmbScaleList.SelectedItem.ToString());
            SectionControl.Invalidate();
        }

        private void txtArrowStep_TextChanged(object sender, EventArgs e)
        {
            float step;
            // The step is read with a dot for decimals, as in the initial 0.1, whatever the
            // culture. Unparseable text keeps the previous step. There is no range check, so 0
            // stops panning and a negative value reverses direction.
            if (float.TryParse(txtArrowStep.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out step))
                Step = step;
        }

        /// <summary>
        /// The order in the final Items.AddRange sets the strip order: bottom, top, left, right,
        /// then the step box and the scale list.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLeft = new ToolStripButton();
            this.btnRight = new ToolStripButton();
            this.btnTop = new ToolStripButton();
            this.btnBottom = new ToolStripButton();
            this.cmbScaleList = new ToolStripComboBox();
            this.txtArrowStep = new ToolStripTextBox();
            this.SuspendLayout();

            this.btnLeft.AutoSize = false;
            this.btnLeft.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLeft.Image = global::SharpCrossSection.ResourceIcon.back;
            this.btnLeft.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLeft.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new global::System.Drawing.Size(34, 32);
            this.btnLeft.Text = "To Left";
            this.btnLeft.Click += new global::System.EventHandler(this.btnLeft_Click);

            this.btnRight.AutoSize = false;
            this.btnRight.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRight.Image = global::SharpCrossSection.ResourceIcon.forward;
            this.btnRight.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRight.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new global::System.Drawing.Size(34, 32);
            this.btnRight.Text = "To Right";
            this.btnRight.Click += new global::System.EventHandler(this.btnRight_Click);

            this.btnTop.AutoSize = false;
            this.btnTop.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTop.Image = global::SharpCrossSection.ResourceIcon.top;
            this.btnTop.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTop.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new global::System.Drawing.Size(34, 32);
            this.btnTop.Text = "To Top";
            this.btnTop.Click += new global::System.EventHandler(this.btnTop_Click);

            this.btnBottom.AutoSize = false;
            this.btnBottom.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBottom.Image = global::SharpCrossSection.ResourceIcon.bottom;
            this.btnBottom.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBottom.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new global::System.Drawing.Size(34, 32);
            this.btnBottom.Text = "To Bottom";
            this.btnBottom.Click += new global::System.EventHandler(this.btnBottom_Click);

            this.txtArrowStep.Font = new global::System.Drawing.Font("Segoe UI", 9F);
            this.txtArrowStep.Name = "txt_ArrowStep";
            this.txtArrowStep.Size = new global::System.Drawing.Size(32, 35);
            this.txtArrowStep.Text = "0.1";
            this.txtArrowStep.TextChanged += new global::System.EventHandler(this.txtArrowStep_TextChanged);

            this.cmbScaleList.Items.AddRange(new object[] {
            "500",
            "1000",
            "1500",
            "2000",
            "2500",
            "3000",
            "4000",
            "5000",
            "10000",
            "25000",
            "50000"});
            this.cmbScaleList.Name = "cmbScaleList";
            this.cmbScaleList.Size = new global::System.Drawing.Size(100, 35);
            this.cmbScaleList.SelectedIndexChanged += new global::System.EventHandler(this.cmbScaleList_SelectedIndexChanged);

            this.Items.AddRange(new ToolStripItem[] {
                this.btnBottom,
                this.btnTop,
                this.btnLeft,
                this.btnRight,
                this.txtArrowStep,
                this.cmbScaleList});
            this.ResumeLayout(false);
        }
    }
}
