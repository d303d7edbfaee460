/*
 * Status strip with four public labels that other code writes coordinates and a scale ratio into;
 * until then, each label shows its own name as placeholder text.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace SharpCrossSection
{
    public class SectionStatusBar : StatusStrip
    {
        public ToolStripStatusLabel geographicCoordinateLabel;
        public ToolStripStatusLabel projectedCoordinateTranslated;
        public ToolStripStatusLabel pixelCoordinateLabel;
        public ToolStripStatusLabel scaleRatioLabel;

        public SectionStatusBar() : base()
        {
            InitializeComponent();
            Language();
        }

        /// <summary>
        /// Adding the strip to the container ties its disposal to the container's.
        /// </summary>
        protected SectionStatusBar(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Language();
        }
        private void Language()
        {
        }

        private void InitializeComponent()
        {
            this.geographicCoordinateLabel = new ToolStripStatusLabel();
            this.projectedCoordinateTranslated = new ToolStripStatusLabel();
            this.pixelCoordinateLabel = new ToolStripStatusLabel();
            this.scaleRatioLabel = new ToolStripStatusLabel();
            this.SuspendLayout();

            this.geographicCoordinateLabel.Name = "geographicCoordinateLabel";
            this.geographicCoordinateLabel.Size = new global::System.Drawing.Size(154, 17);
            this.geographicCoordinateLabel.Text = "geographicCoordinateLabel";

            this.projectedCoordinateTranslated.Name = "projectedCoordinateTranslated";
            this.projectedCoordinateTranslated.Size = new global::System.Drawing.Size(197, 17);
            this.projectedCoordinateTranslated.Text = "projectedCoordinateTranslatedLabel";

            this.pixelCoordinateLabel.Name = "pixelCoordinateLabel";
            this.pixelCoordinateLabel.Size = new global::System.Drawing.Size(119, 17);
            this.pixelCoordinateLabel.Text = "pixelCoordinateLabel";

            this.scaleRatioLabel.Name = "scaleRatioLabel";
            this.scaleRatioLabel.Size = new global::System.Drawing.Size(88, 17);
            this.scaleRatioLabel.Text = "scaleRatioLabel";

            this.Items.AddRange(new ToolStripItem[] {
                 this.geographicCoordinateLabel,
                 this.projectedCoordinateTranslated,
                 this.pixelCoordinateLabel,
                 this.scaleRatioLabel});
            this.ResumeLayout(false);
        }
    }
}
