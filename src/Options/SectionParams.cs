/*
 * Collects the settings for drawing a cross-section in a tabbed Windows Forms dialog covering
 * location and grid, drill holes, intervals, titles, legend, polygon drawing and contours. The
 * constructor builds every control and then replaces the designer captions with localized text
 * from i18n. Chosen values are kept in the controls themselves. Text boxes and check boxes hold
 * plain values, while fonts and colours picked through the shared dialogs are stored on the
 * buttons that opened them. Interval rows are built from three combo boxes and each needs a style
 * file chosen through the grid's button column before Apply returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SharpCrossSection.Data;
using SharpCrossSection.Helpers;
using SharpCrossSection.Objects;
using SharpStyleEditor.Models;
using Region = SharpCrossSection.Objects.Region;

namespace SharpCrossSection.Options
{
    /// <summary>
    /// Modal settings form. Many controls are public fields, so the values entered can be read
    /// straight off them once the dialog has closed.
    /// </summary>
    public class SectionParams: Form
    {
        /// <summary>
        /// Backs the Area property only; nothing else in this form reads or writes it.
        /// </summary>
        private Region _area;
        /// <summary>
        /// Tables the interval column list is drawn from; must be assigned before a table is picked
        /// in cmbIntervalTable, since that handler queries it directly.
        /// </summary>
        private List<IData> _dataSource;
        private Button btnApply;
        /// <summary>
        /// One FontDialog is shared by every font button, and each handler seeds it with its own
        /// button's font first.
        /// </summary>
        private FontDialog fontDialog;
        /// <summary>
        /// Shared ColorDialog that keeps the last colour picked, so a handler that doesn't seed it
        /// opens on whatever colour was chosen before.
        /// </summary>
        private ColorDialog colorDialog;
        private TabPage tabDrawing;
        private GroupBox grp_DrawPolygonProperty;
        public CheckBox chck_DrawPolygonFill;
        private TabPage tabLegend;
        public Button btn_LegendBackgroundColor;
        public TextBox txt_LegendBorderWidth;
        public TextBox txt_LegendHeight;
        public TextBox txt_LegendCaption;
        public TextBox txt_LegendWidth;
        private Label lbl_LegendBorderWidth;
        public Button btn_LegendBorderColor;
        public CheckBox chck_LegendBorder;
        private Label lbl_LegendCaption;
        private Label lbl_LegendWidth;
        private Label lbl_LegendHeight;
        public CheckBox chck_LegendVisible;
        public Button btn_LegendFont;
        private TabPage tabTitle;
        public Button btn_SubCaptionFont;
        private Label lbl_TitleLogo;
        public PictureBox pic_TitleLogo;
        private Label lbl_TitleAuthor;
        public TextBox txt_TitleAuthor;
        public TextBox txt_TitleDate;
        public TextBox txt_Caption;
        private Label lbl_TitleDate;
        public Button btn_CaptionFont;
        public CheckBox chck_CaptionVisible;
        private Label lbl_Caption;
        public Region Area
        {
            get => _area;
            set => _area = value;
        }
        public List<IData> DataSource
        {
            get => _dataSource;
            set => _dataSource = value;
        }
        private TabPage tabInterval;
        private Button btn_AddInterval;
        public ComboBox cmbIntervalType;
        private Label lbl_IntervalType;
        public DataGridView viewerInterval;
        public CheckBox chck_IntervalVisible;
        public ComboBox cmbIntervalColumn;
        private Label lbl_IntervalColumn;
        public ComboBox cmbIntervalTable;
        private Label lbl_IntervalTable;
        private TabPage tabHole;
        public ComboBox cmbDrillHoleTable;
        private Label lblDrillHoleTable;
        public Button btn_HoleColor;
        public CheckBox chck_HoleVisible;
        private GroupBox grp_Options;
        public CheckBox chck_HoleLegend;
        public TextBox txt_TextureWidth;
        private Label lbl_TextureWidth;
        public CheckBox chck_ShowAnyTexture;
        public CheckBox chck_HoleLabelVisible;
        public CheckBox chck_MaxDepthVisible;
        public Button btn_HoleFont;
        public ComboBox cmbDrillHoleSurveyTable;
        private Label lblDrillHoleSurveyTable;
        /// <summary>
        /// These grid column fields have Names that are used as string keys in Cells[...] and
        /// Columns[...] throughout the form, so renaming one means changing those keys as well.
        /// </summary>
        private DataGridViewTextBoxColumn IntervalTable;
        private DataGridViewTextBoxColumn IntervalColumn;
        private DataGridViewTextBoxColumn IntervalType;
        private DataGridViewCheckBoxColumn IsVisible;
        private DataGridViewButtonColumn StyleFile;
        private DataGridViewCheckBoxColumn SingleColor;
        private DataGridViewCheckBoxColumn Legend;
        private DataGridViewCheckBoxColumn LegendNewColumn;
        private DataGridViewTextBoxColumn BoxSize;
        private DataGridViewTextBoxColumn Offset;
        private TabPage tabLocation;
        public CheckBox chck_ShowSectionLine;
        private GroupBox grp_NortArrow;
        public CheckBox chck_NorthArrowVisible;
        public Button btn_NorthArrowFont;
        public TextBox txt_NorthArrowSize;
        private Label lbl_NorthArrowSize;
        private GroupBox grp_ScaleBar;
        public Button btn_ScalebarFont;
        /// <summary>
        /// Limited to 1 through 10 in InitializeComponent, starting at 1.
        /// </summary>
        public NumericUpDown nmb_SectionLine;
        private Label lbl_SectionLineNumber;
        private Label lbl_ScaleM;
        public TextBox txt_ScaleM;
        private Label lbl_ScaleCM;
        private GroupBox grp_GridProperty;
        public CheckBox chck_GridLabelVertical;
        public Button btn_GridFont;
        public CheckBox chck_LabelVisible;
        public TextBox txt_HorizontalInterval;
        private Label lbl_HorizontalInterval;
        public TextBox txt_VerticalInterval;
        private Label lblVerticalInterval;
        public TextBox txtBottom;
        /// <summary>
        /// Disabled, like the two easting boxes and the northing box, so these values can be filled
        /// only from code and not typed by the user.
        /// </summary>
        public TextBox txtAzimuth;
        public TextBox txtWidth;
        public TextBox txtEastingRight;
        public TextBox txtNorthing;
        public TextBox txtEastingLeft;
        public TextBox txtElevation;
        private Label lblBottom;
        private Label lblAzimuth;
        private Label lblWidth;
        private Label lblEastingRight;
        private Label lblNorthing;
        private Label lblEastingLeft;
        private Label lblElevation;
        private TabControl tabControl1;
        public CheckBox chck_AlwaysTop;
        private TabPage tabContour;
        public TextBox txt_ContourWidth;
        private Label lbl_ContourWidth;
        public Button btn_ContourColor;
        public TextBox txt_ContourInterval;
        private Label lbl_ContourInterval;
        public CheckBox chck_ContourVisible;
        private Button btn_BrowseContourPath;
        public TextBox txt_ContourSavePath;
        private Label lbl_ContourSavePath;
        /// <summary>
        /// InitializeComponent does not assign it, so it stays null and the check in Dispose skips
        /// it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// InitializeComponent must run first because Language writes into controls and grid
        /// columns that exist only after it.
        /// </summary>
        public SectionParams()
        {
            InitializeComponent();
		
            Language();
        }

        /// <summary>
        /// Overwrites the designer's English captions with i18n lookups, one key per control. Grid
        /// headers are found by column Name, so those keys must match the Name values set in
        /// InitializeComponent. Being public, it can be called again to relabel the open form.
        /// </summary>
        public void Language()
        {
            this.Text = i18n.GetSectionParams("Title");
            tabLocation.Text= i18n.GetSectionParams("tabLocation");
            tabContour.Text= i18n.GetSectionParams("tabContour");
            tabHole.Text= i18n.GetSectionParams("tabHole");
            tabInterval.Text= i18n.GetSectionParams("tabInterval");
            tabTitle.Text= i18n.GetSectionParams("tabTitle");
            tabLegend.Text= i18n.GetSectionParams("tabLegend");
            tabDrawing.Text= i18n.GetSectionParams("tabDrawing");

            lblElevation.Text = i18n.GetSectionParams("lblElevation");
            lblBottom.Text = i18n.GetSectionParams("lblBottom");
            lblEastingLeft.Text = i18n.GetSectionParams("lblEastingLeft");
            lblEastingRight.Text = i18n.GetSectionParams("lblEastingRight");
            lblNorthing.Text = i18n.GetSectionParams("lblNorthing");
            lblWidth.Text = i18n.GetSectionParams("lblWidth");
            lblAzimuth.Text = i18n.GetSectionParams("lblAzimuth");
            chck_ShowSectionLine.Text = i18n.GetSectionParams("chckShowSectionLine");
            grp_GridProperty.Text = i18n.GetSectionParams("grpGridProperty");
            lblVerticalInterval.Text = i18n.GetSectionParams("lblVerticalInterval");
            chck_GridLabelVertical.Text = i18n.GetSectionParams("chckGridLabelVertical");
            lbl_HorizontalInterval.Text = i18n.GetSectionParams("lblHorizontalInterval");
            chck_LabelVisible.Text = i18n.GetSectionParams("chckLabelVisible");
            btn_GridFont.Text = i18n.GetSectionParams("btnGridFont");
            grp_ScaleBar.Text = i18n.GetSectionParams("grpScaleBar");
            lbl_ScaleCM.Text = i18n.GetSectionParams("lblScaleCM");
            lbl_ScaleM.Text = i18n.GetSectionParams("lblScaleM");
            lbl_SectionLineNumber.Text = i18n.GetSectionParams("lblSectionLineNumber");
            btn_ScalebarFont.Text = i18n.GetSectionParams("btnScalebarFont");
            grp_NortArrow.Text = i18n.GetSectionParams("grpNortArrow");
            lbl_NorthArrowSize.Text = i18n.GetSectionParams("lblNorthArrowSize");
            btn_NorthArrowFont.Text = i18n.GetSectionParams("btnNorthArrowFont");
            chck_NorthArrowVisible.Text = i18n.GetSectionParams("chckNorthArrowVisible");
            
            lbl_ContourWidth.Text= i18n.GetSectionParams("lblContourWidth");
            btn_ContourColor.Text= i18n.GetSectionParams("btnContourColor");
            lbl_ContourInterval.Text= i18n.GetSectionParams("lblContourInterval");
            chck_ContourVisible.Text= i18n.GetSectionParams("chckContourVisible");
            btn_BrowseContourPath.Text= i18n.GetSectionParams("btnBrowseContourPath");
            lbl_ContourSavePath.Text= i18n.GetSectionParams("lblContourSavePath");
            
            lblDrillHoleSurveyTable.Text = i18n.GetSectionParams("lblDrillHoleSurveyTable");
            lblDrillHoleTable.Text = i18n.GetSectionParams("lblDrillHoleTable");
            chck_HoleVisible.Text = i18n.GetSectionParams("chckHoleVisible");
            grp_Options.Text = i18n.GetSectionParams("grpOptions");
            chck_MaxDepthVisible.Text = i18n.GetSectionParams("chckMaxDepthVisible");
            chck_HoleLabelVisible.Text = i18n.GetSectionParams("chckHoleLabelVisible");
            chck_HoleLegend.Text = i18n.GetSectionParams("chckHoleLegend");
            chck_ShowAnyTexture.Text = i18n.GetSectionParams("chckShowAnyTexture");
            lbl_TextureWidth.Text = i18n.GetSectionParams("lblTextureWidth");
            btn_HoleFont.Text = i18n.GetSectionParams("btnHoleFont");
            btn_HoleColor.Text = i18n.GetSectionParams("btnHoleColor");

            lbl_IntervalTable.Text= i18n.GetSectionParams("lblIntervalTable");
            lbl_IntervalColumn.Text= i18n.GetSectionParams("lblIntervalColumn");
            lbl_IntervalType.Text= i18n.GetSectionParams("lblIntervalType");
            chck_IntervalVisible.Text= i18n.GetSectionParams("chckIntervalVisible");
            btn_AddInterval.Text= i18n.GetSectionParams("btnAddInterval");
            // Columns are looked up by Name rather than by index, so reordering the grid's columns
            // does not affect these lines.
            viewerInterval.Columns["IntervalTable"].HeaderText = i18n.GetSectionParams("IntervalTable");
            viewerInterval.Columns["IntervalColumn"].HeaderText = i18n.GetSectionParams("IntervalColumn");
            viewerInterval.Columns["IntervalType"].HeaderText = i18n.GetSectionParams("IntervalType");
            viewerInterval.Columns["StyleFile"].HeaderText = i18n.GetSectionParams("StyleFile");
            viewerInterval.Columns["IsVisible"].HeaderText = i18n.GetSectionParams("IsVisible");
            viewerInterval.Columns["Legend"].HeaderText = i18n.GetSectionParams("Legend");
            viewerInterval.Columns["LegendNewColumn"].HeaderText = i18n.GetSectionParams("LegendNewColumn");
            viewerInterval.Columns["Offset"].HeaderText = i18n.GetSectionParams("Offset");
            viewerInterval.Columns["BoxSize"].HeaderText = i18n.GetSectionParams("BoxSize");
            viewerInterval.Columns["SingleColor"].HeaderText = i18n.GetSectionParams("SingleColor");

            chck_CaptionVisible.Text= i18n.GetSectionParams("chckCaptionVisible");
            lbl_Caption.Text= i18n.GetSectionParams("lblCaption");
            btn_CaptionFont.Text= i18n.GetSectionParams("btnCaptionFont");
            lbl_TitleDate.Text= i18n.GetSectionParams("lblTitleDate");
            btn_SubCaptionFont.Text= i18n.GetSectionParams("btnSubCaptionFont");
            lbl_TitleAuthor.Text= i18n.GetSectionParams("lblTitleAuthor");
            lbl_TitleLogo.Text= i18n.GetSectionParams("lblTitleLogo");
            lbl_TitleAuthor.Text= i18n.GetSectionParams("lblTitleAuthor");

            chck_LegendVisible.Text= i18n.GetSectionParams("chckLegendVisible");
            lbl_LegendCaption.Text= i18n.GetSectionParams("lblLegendCaption");
            btn_LegendFont.Text= i18n.GetSectionParams("btnLegendFont");
            lbl_LegendWidth.Text= i18n.GetSectionParams("lblLegendWidth");
            lbl_LegendHeight.Text= i18n.GetSectionParams("lblLegendHeight");
            chck_LegendBorder.Text= i18n.GetSectionParams("chckLegendBorder");
            lbl_LegendBorderWidth.Text= i18n.GetSectionParams("lblLegendBorderWidth");
            btn_LegendBorderColor.Text= i18n.GetSectionParams("btnLegendBorderColor");
            btn_LegendBackgroundColor.Text= i18n.GetSectionParams("btnLegendBackgroundColor");

            grp_DrawPolygonProperty.Text= i18n.GetSectionParams("grpDrawPolygonProperty");
            chck_DrawPolygonFill.Text= i18n.GetSectionParams("chckDrawPolygonFill");

            btnApply.Text= i18n.GetSectionParams("btnApply");
        }
	
       

        private void cmbDrillHoleSurveyTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDrillHoleSurveyTable.SelectedIndex < 0) return;

        }
        /// <summary>
        /// Scans every interval row and accepts only if each has a style file. A single row with an
        /// empty StyleFile cell leaves the dialog open with no message. With zero rows the loop
        /// does nothing and OK is returned.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            var control = true;
            foreach (DataGridViewRow row in viewerInterval.Rows)
            {
                // A StyleFile cell is filled only by the grid's button-column handler, so rows
                // added by btn_AddInterval stay null here until a file is picked for them.
                if (row.Cells["StyleFile"].Value == null)
                {
                    control = false;
                    break;
                }
            }

            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            if (control)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Seeds the dialog with the button's current font so it opens on the saved choice. On OK
        /// only the family and size are kept, so a bold or italic style picked in the dialog is not
        /// carried over.
        /// </summary>
        private void btn_GridFont_Click(object sender, EventArgs e)
        {
            fontDialog.Font = btn_GridFont.Font;
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return;

            // The new font is sized in pixels, as in the hole, scale bar and north arrow handlers.
            // The caption, sub-caption and legend handlers use points instead, so the same size
            // number gives a different height.
            btn_GridFont.Font =
                new Font(fontDialog.Font.FontFamily, fontDialog.Font.Size, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Same pattern as btn_GridFont_Click, storing the drill hole font on btn_HoleFont.
        /// </summary>
        private void btn_HoleFont_Click(object sender, EventArgs e)
        {
            fontDialog.Font = btn_HoleFont.Font;
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_HoleFont.Font =
                new Font(fontDialog.Font.FontFamily, fontDialog.Font.Size, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// The hole colour lives in the button's ForeColor. The shared dialog is seeded with it so
        /// reopening shows the current value, and Cancel leaves it unchanged.
        /// </summary>
        private void btn_HoleColor_Click(object sender, EventArgs e)
        {
            colorDialog.Color = btn_HoleColor.ForeColor;
            if (colorDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_HoleColor.ForeColor = colorDialog.Color;
        }

        private void btn_ScalebarFont_Click(object sender, EventArgs e)
        {
            fontDialog.Font = btn_ScalebarFont.Font;
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_ScalebarFont.Font =
                new Font(fontDialog.Font.FontFamily, fontDialog.Font.Size, GraphicsUnit.Pixel);
        }

        private void btn_NorthArrowFont_Click(object sender, EventArgs e)
        {
            fontDialog.Font = btn_NorthArrowFont.Font;
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_NorthArrowFont.Font =
                new Font(fontDialog.Font.FontFamily, fontDialog.Font.Size, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Uses points like the other title and legend fonts, unlike the pixel-based location and
        /// hole fonts.
        /// </summary>
        private void btn_CaptionFont_Click(object sender, EventArgs e)
        {
            fontDialog.Font = btn_CaptionFont.Font;
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_CaptionFont.Font =
                new Font(fontDialog.Font.FontFamily, fontDialog.Font.Size, GraphicsUnit.Point);
        }

        private void btn_SubCaptionFont_Click(object sender, EventArgs e)
        {
            fontDialog.Font = btn_SubCaptionFont.Font;
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_SubCaptionFont.Font =
                new Font(fontDialog.Font.FontFamily, fontDialog.Font.Size, GraphicsUnit.Point);
        }

        /// <summary>
        /// Double-clicking the logo box picks a jpg, bmp or png file. Cancel leaves the current
        /// logo untouched.
        /// </summary>
        private void pic_TitleIcon_DoubleClick(object sender, EventArgs e)
        {
            var open = new OpenFileDialog();
            open.Filter = "Image|*.jpg|Bitmap|*.bmp|PNG|*.png";
            if (open.ShowDialog() == DialogResult.Cancel) return;

            // The image is copied, so the file is not held open, and the previous one is released.
            // The path is also kept in ImageLocation so it can be read back from the control.
            pic_TitleLogo.Image?.Dispose();
            using (Image logo = Image.FromFile(open.FileName))
                pic_TitleLogo.Image = new Bitmap(logo);
            pic_TitleLogo.ImageLocation = open.FileName;
        }

        /// <summary>
        /// Refills the column list for the chosen table. The first IData whose TableName equals the
        /// selected text supplies its DataTable, and each of its column names goes into
        /// cmbIntervalColumn. Clearing first stops names from a previously chosen table piling up.
        /// Index -1, raised when the selection is cleared, is skipped.
        /// </summary>
        private void cmbIntervalTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbIntervalTable.SelectedIndex < 0) return;
            cmbIntervalColumn.Items.Clear();
            cmbIntervalColumn.Items.AddRange(
                _dataSource.Where(m => m.TableName == cmbIntervalTable.SelectedItem.ToString()).FirstOrDefault()
                    .DataSource.Columns
                    .Cast<DataColumn>()
                    .Select(m => m.ColumnName).ToArray());
        }

        /// <summary>
        /// Legend font, sized in points. As in the other font handlers, only the family and size
        /// survive.
        /// </summary>
        private void btn_LegendFont_Click(object sender, EventArgs e)
        {
            fontDialog.Font = btn_LegendFont.Font;
            if (fontDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_LegendFont.Font =
                new Font(fontDialog.Font.FontFamily, fontDialog.Font.Size, GraphicsUnit.Point);
        }

        /// <summary>
        /// The border colour is kept in the button's BackColor. The dialog is not seeded from it,
        /// so it opens on the last colour picked in the shared dialog.
        /// </summary>
        private void btn_LegendBorderColor_Click(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_LegendBorderColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Same as the border colour handler, storing the legend background in this button's
        /// BackColor.
        /// </summary>
        private void btn_LegendBackgroundColor_Click(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_LegendBackgroundColor.BackColor = colorDialog.Color;
        }

        /// <summary>
        /// Fills the type list from the enum on load. SelectedItem is therefore an enum value, and
        /// its ToString name is what btn_AddInterval writes into the grid.
        /// </summary>
        private void SectionParams_Load(object sender, EventArgs e)
        {
            cmbIntervalType.DataSource = Enum.GetValues(typeof(SharpStyleEditor.Models.BaseCode.IntervalType));
        }

        /// <summary>
        /// Adds one grid row from the three combo selections. It does nothing unless a table, a
        /// column and a type are all selected.
        /// </summary>
        private void btn_AddInterval_Click(object sender, EventArgs e)
        {
            if (!((cmbIntervalTable.SelectedIndex >= 0 && cmbIntervalColumn.SelectedIndex >= 0) &&
                  cmbIntervalType.SelectedIndex >= 0)) return;

            // AllowUserToAddRows is off, so the grid has no blank new-row placeholder and the row
            // just added is always at Rows.Count - 1.
            viewerInterval.Rows.Add();
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["IntervalTable"].Value =
                cmbIntervalTable.SelectedItem.ToString();
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["IntervalColumn"].Value =
                cmbIntervalColumn.SelectedItem.ToString();
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["IntervalType"].Value =
                cmbIntervalType.SelectedItem.ToString();
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["IsVisible"].Value =
                chck_IntervalVisible.Checked;
            // Defaults for a new row are no legend, no new legend column, offset 0, box size 50
            // and no single colour. StyleFile is left empty, which keeps Apply from returning OK
            // until a file is picked.
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["Legend"].Value = false;
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["LegendNewColumn"].Value = false;
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["Offset"].Value = 0;
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["BoxSize"].Value = 50;
            viewerInterval.Rows[viewerInterval.Rows.Count - 1].Cells["SingleColor"].Value = false;
        }

        /// <summary>
        /// Handles clicks inside grid cells, and RowIndex &gt;= 0 excludes the header row.
        /// StyleFile is the only button column, so a click there opens a picker for an alff or lff
        /// file and writes the full path into that cell.
        /// </summary>
        private void viewerInterval_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var grid = (DataGridView) sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                var open = new OpenFileDialog();
                open.Filter = "Assay File|*.alff|Lithology File|*.lff";

                if (open.ShowDialog() == DialogResult.Cancel) return;
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = open.FileName;
            }
            else if (grid.Columns[e.ColumnIndex].Name == "SingleColor" && e.RowIndex >= 0)
            {
                // A new dialog is used here instead of the shared colorDialog, so it does not open
                // on the last colour picked elsewhere. Cancel keeps the cell's colour.
                ColorDialog colorDialog = new ColorDialog();
                if (colorDialog.ShowDialog() == DialogResult.Cancel) return;

                // The picked colour is kept only in the cell's Style.BackColor and not in the cell
                // value, so code reading the single colour must read the style.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// The contour colour is held in the button's ForeColor and seeded into the shared dialog,
        /// as the hole colour is.
        /// </summary>
        private void btn_ContourColor_Click(object sender, EventArgs e)
        {
            colorDialog.Color = btn_ContourColor.ForeColor;
            if (colorDialog.ShowDialog() == DialogResult.Cancel) return;

            btn_ContourColor.ForeColor = colorDialog.Color;
        }

        /// <summary>
        /// Puts a shapefile path into txt_ContourSavePath, using a localized filter caption from
        /// i18n. An OpenFileDialog is used, so by default only an existing .shp file can be chosen.
        /// </summary>
        private void btn_BrowseContourPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog=new OpenFileDialog();
            openFileDialog.Filter = $"{i18n.GetSectionParams("msgSaveShapefile")}|*.shp";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel) return;

            txt_ContourSavePath.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// Releases the component container, when there is one, along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates every control, suspends layout while positions, sizes,
        /// defaults and event hooks are set, then resumes it. The default values set here stay in
        /// place after Language runs, because Language changes only captions. These defaults
        /// include elevation 250, bottom -50, grid intervals 100, scale 50, legend 50 by 50 and
        /// texture width 15.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SectionParams));
            btnApply = new Button();
            fontDialog = new FontDialog();
            colorDialog = new ColorDialog();
            tabDrawing = new TabPage();
            grp_DrawPolygonProperty = new GroupBox();
            chck_DrawPolygonFill = new CheckBox();
            tabLegend = new TabPage();
            btn_LegendBackgroundColor = new Button();
            txt_LegendBorderWidth = new TextBox();
            txt_LegendHeight = new TextBox();
            txt_LegendCaption = new TextBox();
            txt_LegendWidth = new TextBox();
            lbl_LegendBorderWidth = new Label();
            btn_LegendBorderColor = new Button();
            chck_LegendBorder = new CheckBox();
            lbl_LegendCaption = new Label();
            lbl_LegendWidth = new Label();
            lbl_LegendHeight = new Label();
            chck_LegendVisible = new CheckBox();
            btn_LegendFont = new Button();
            tabTitle = new TabPage();
            btn_SubCaptionFont = new Button();
            lbl_TitleLogo = new Label();
            pic_TitleLogo = new PictureBox();
            lbl_TitleAuthor = new Label();
            txt_TitleAuthor = new TextBox();
            txt_TitleDate = new TextBox();
            txt_Caption = new TextBox();
            lbl_TitleDate = new Label();
            btn_CaptionFont = new Button();
            chck_CaptionVisible = new CheckBox();
            lbl_Caption = new Label();
            tabInterval = new TabPage();
            btn_AddInterval = new Button();
            cmbIntervalType = new ComboBox();
            lbl_IntervalType = new Label();
            viewerInterval = new DataGridView();
            IntervalTable = new DataGridViewTextBoxColumn();
            IntervalColumn = new DataGridViewTextBoxColumn();
            IntervalType = new DataGridViewTextBoxColumn();
            IsVisible = new DataGridViewCheckBoxColumn();
            StyleFile = new DataGridViewButtonColumn();
            SingleColor = new DataGridViewCheckBoxColumn();
            Legend = new DataGridViewCheckBoxColumn();
            LegendNewColumn = new DataGridViewCheckBoxColumn();
            BoxSize = new DataGridViewTextBoxColumn();
            Offset = new DataGridViewTextBoxColumn();
            chck_IntervalVisible = new CheckBox();
            cmbIntervalColumn = new ComboBox();
            lbl_IntervalColumn = new Label();
            cmbIntervalTable = new ComboBox();
            lbl_IntervalTable = new Label();
            tabHole = new TabPage();
            cmbDrillHoleTable = new ComboBox();
            lblDrillHoleTable = new Label();
            btn_HoleColor = new Button();
            chck_HoleVisible = new CheckBox();
            grp_Options = new GroupBox();
            chck_AlwaysTop = new CheckBox();
            chck_HoleLegend = new CheckBox();
            txt_TextureWidth = new TextBox();
            lbl_TextureWidth = new Label();
            chck_ShowAnyTexture = new CheckBox();
            chck_HoleLabelVisible = new CheckBox();
            chck_MaxDepthVisible = new CheckBox();
            btn_HoleFont = new Button();
            cmbDrillHoleSurveyTable = new ComboBox();
            lblDrillHoleSurveyTable = new Label();
            tabLocation = new TabPage();
            chck_ShowSectionLine = new CheckBox();
            grp_NortArrow = new GroupBox();
            chck_NorthArrowVisible = new CheckBox();
            btn_NorthArrowFont = new Button();
            txt_NorthArrowSize = new TextBox();
            lbl_NorthArrowSize = new Label();
            grp_ScaleBar = new GroupBox();
            btn_ScalebarFont = new Button();
            nmb_SectionLine = new NumericUpDown();
            lbl_SectionLineNumber = new Label();
            lbl_ScaleM = new Label();
            txt_ScaleM = new TextBox();
            lbl_ScaleCM = new Label();
            grp_GridProperty = new GroupBox();
            chck_GridLabelVertical = new CheckBox();
            btn_GridFont = new Button();
            chck_LabelVisible = new CheckBox();
            txt_HorizontalInterval = new TextBox();
            lbl_HorizontalInterval = new Label();
            txt_VerticalInterval = new TextBox();
            lblVerticalInterval = new Label();
            txtBottom = new TextBox();
            txtAzimuth = new TextBox();
            txtWidth = new TextBox();
            txtEastingRight = new TextBox();
            txtNorthing = new TextBox();
            txtEastingLeft = new TextBox();
            txtElevation = new TextBox();
            lblBottom = new Label();
            lblAzimuth = new Label();
            lblWidth = new Label();
            lblEastingRight = new Label();
            lblNorthing = new Label();
            lblEastingLeft = new Label();
            lblElevation = new Label();
            tabControl1 = new TabControl();
            tabContour = new TabPage();
            txt_ContourWidth = new TextBox();
            lbl_ContourWidth = new Label();
            btn_ContourColor = new Button();
            txt_ContourInterval = new TextBox();
            lbl_ContourInterval = new Label();
            chck_ContourVisible = new CheckBox();
            btn_BrowseContourPath = new Button();
            txt_ContourSavePath = new TextBox();
            lbl_ContourSavePath = new Label();
            tabDrawing.SuspendLayout();
            grp_DrawPolygonProperty.SuspendLayout();
            tabLegend.SuspendLayout();
            tabTitle.SuspendLayout();
            ((ISupportInitialize) pic_TitleLogo).BeginInit();
            tabInterval.SuspendLayout();
            ((ISupportInitialize) viewerInterval).BeginInit();
            tabHole.SuspendLayout();
            grp_Options.SuspendLayout();
            tabLocation.SuspendLayout();
            grp_NortArrow.SuspendLayout();
            grp_ScaleBar.SuspendLayout();
            ((ISupportInitialize) nmb_SectionLine).BeginInit();
            grp_GridProperty.SuspendLayout();
            tabControl1.SuspendLayout();
            tabContour.SuspendLayout();
            SuspendLayout();
            // btnApply
            btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApply.Location = new Point(818, 608);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(75, 28);
            btnApply.TabIndex = 1;
            btnApply.Text = "APPLY";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // tabDrawing
            tabDrawing.Controls.Add(grp_DrawPolygonProperty);
            tabDrawing.Location = new Point(4, 24);
            tabDrawing.Name = "tabDrawing";
            tabDrawing.Padding = new Padding(3);
            tabDrawing.Size = new Size(889, 583);
            tabDrawing.TabIndex = 6;
            tabDrawing.Text = "Drawing";
            tabDrawing.UseVisualStyleBackColor = true;
            // grp_DrawPolygonProperty
            grp_DrawPolygonProperty.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grp_DrawPolygonProperty.Controls.Add(chck_DrawPolygonFill);
            grp_DrawPolygonProperty.Location = new Point(9, 7);
            grp_DrawPolygonProperty.Name = "grp_DrawPolygonProperty";
            grp_DrawPolygonProperty.Size = new Size(805, 77);
            grp_DrawPolygonProperty.TabIndex = 0;
            grp_DrawPolygonProperty.TabStop = false;
            grp_DrawPolygonProperty.Text = "Polygon Properties";
            // chck_DrawPolygonFill
            chck_DrawPolygonFill.AutoSize = true;
            chck_DrawPolygonFill.CheckAlign = ContentAlignment.BottomCenter;
            chck_DrawPolygonFill.Checked = true;
            chck_DrawPolygonFill.CheckState = CheckState.Checked;
            chck_DrawPolygonFill.Location = new Point(6, 32);
            chck_DrawPolygonFill.Name = "chck_DrawPolygonFill";
            chck_DrawPolygonFill.Size = new Size(86, 33);
            chck_DrawPolygonFill.TabIndex = 0;
            chck_DrawPolygonFill.Text = "Polygon Fill";
            chck_DrawPolygonFill.UseVisualStyleBackColor = true;
            // tabLegend
            tabLegend.Controls.Add(btn_LegendBackgroundColor);
            tabLegend.Controls.Add(txt_LegendBorderWidth);
            tabLegend.Controls.Add(txt_LegendHeight);
            tabLegend.Controls.Add(txt_LegendCaption);
            tabLegend.Controls.Add(txt_LegendWidth);
            tabLegend.Controls.Add(lbl_LegendBorderWidth);
            tabLegend.Controls.Add(btn_LegendBorderColor);
            tabLegend.Controls.Add(chck_LegendBorder);
            tabLegend.Controls.Add(lbl_LegendCaption);
            tabLegend.Controls.Add(lbl_LegendWidth);
            tabLegend.Controls.Add(lbl_LegendHeight);
            tabLegend.Controls.Add(chck_LegendVisible);
            tabLegend.Controls.Add(btn_LegendFont);
            tabLegend.Location = new Point(4, 24);
            tabLegend.Name = "tabLegend";
            tabLegend.Padding = new Padding(3);
            tabLegend.Size = new Size(889, 583);
            tabLegend.TabIndex = 5;
            tabLegend.Text = "Legend";
            tabLegend.UseVisualStyleBackColor = true;
            // btn_LegendBackgroundColor
            btn_LegendBackgroundColor.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_LegendBackgroundColor.Location = new Point(307, 149);
            btn_LegendBackgroundColor.Name = "btn_LegendBackgroundColor";
            btn_LegendBackgroundColor.Size = new Size(197, 30);
            btn_LegendBackgroundColor.TabIndex = 37;
            btn_LegendBackgroundColor.Text = "Background Color";
            btn_LegendBackgroundColor.UseVisualStyleBackColor = true;
            btn_LegendBackgroundColor.Click += btn_LegendBackgroundColor_Click;
            // txt_LegendBorderWidth
            txt_LegendBorderWidth.Location = new Point(226, 158);
            txt_LegendBorderWidth.Name = "txt_LegendBorderWidth";
            txt_LegendBorderWidth.Size = new Size(42, 21);
            txt_LegendBorderWidth.TabIndex = 36;
            txt_LegendBorderWidth.Text = "1";
            // txt_LegendHeight
            txt_LegendHeight.Location = new Point(73, 117);
            txt_LegendHeight.Name = "txt_LegendHeight";
            txt_LegendHeight.Size = new Size(72, 21);
            txt_LegendHeight.TabIndex = 30;
            txt_LegendHeight.Text = "50";
            // txt_LegendCaption
            txt_LegendCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txt_LegendCaption.Location = new Point(9, 58);
            txt_LegendCaption.Name = "txt_LegendCaption";
            txt_LegendCaption.Size = new Size(425, 21);
            txt_LegendCaption.TabIndex = 32;
            txt_LegendCaption.Text = "LEGEND";
            // txt_LegendWidth
            txt_LegendWidth.Location = new Point(73, 90);
            txt_LegendWidth.Name = "txt_LegendWidth";
            txt_LegendWidth.Size = new Size(72, 21);
            txt_LegendWidth.TabIndex = 24;
            txt_LegendWidth.Text = "50";
            // lbl_LegendBorderWidth
            lbl_LegendBorderWidth.AutoSize = true;
            lbl_LegendBorderWidth.Location = new Point(223, 140);
            lbl_LegendBorderWidth.Name = "lbl_LegendBorderWidth";
            lbl_LegendBorderWidth.Size = new Size(43, 15);
            lbl_LegendBorderWidth.TabIndex = 35;
            lbl_LegendBorderWidth.Text = "Width";
            // btn_LegendBorderColor
            btn_LegendBorderColor.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_LegendBorderColor.Location = new Point(95, 149);
            btn_LegendBorderColor.Name = "btn_LegendBorderColor";
            btn_LegendBorderColor.Size = new Size(92, 30);
            btn_LegendBorderColor.TabIndex = 34;
            btn_LegendBorderColor.Text = "Color";
            btn_LegendBorderColor.UseVisualStyleBackColor = true;
            btn_LegendBorderColor.Click += btn_LegendBorderColor_Click;
            // chck_LegendBorder
            chck_LegendBorder.AutoSize = true;
            chck_LegendBorder.Location = new Point(9, 156);
            chck_LegendBorder.Name = "chck_LegendBorder";
            chck_LegendBorder.Size = new Size(69, 19);
            chck_LegendBorder.TabIndex = 33;
            chck_LegendBorder.Text = "Border";
            chck_LegendBorder.UseVisualStyleBackColor = true;
            // lbl_LegendCaption
            lbl_LegendCaption.AutoSize = true;
            lbl_LegendCaption.Location = new Point(6, 38);
            lbl_LegendCaption.Name = "lbl_LegendCaption";
            lbl_LegendCaption.Size = new Size(56, 15);
            lbl_LegendCaption.TabIndex = 31;
            lbl_LegendCaption.Text = "Caption";
            // lbl_LegendWidth
            lbl_LegendWidth.AutoSize = true;
            lbl_LegendWidth.Location = new Point(6, 93);
            lbl_LegendWidth.Name = "lbl_LegendWidth";
            lbl_LegendWidth.Size = new Size(43, 15);
            lbl_LegendWidth.TabIndex = 23;
            lbl_LegendWidth.Text = "Width";
            // lbl_LegendHeight
            lbl_LegendHeight.AutoSize = true;
            lbl_LegendHeight.Location = new Point(6, 121);
            lbl_LegendHeight.Name = "lbl_LegendHeight";
            lbl_LegendHeight.Size = new Size(49, 15);
            lbl_LegendHeight.TabIndex = 29;
            lbl_LegendHeight.Text = "Height";
            // chck_LegendVisible
            chck_LegendVisible.AutoSize = true;
            chck_LegendVisible.Location = new Point(9, 16);
            chck_LegendVisible.Name = "chck_LegendVisible";
            chck_LegendVisible.Size = new Size(69, 19);
            chck_LegendVisible.TabIndex = 28;
            chck_LegendVisible.Text = "Visible";
            chck_LegendVisible.UseVisualStyleBackColor = true;
            // btn_LegendFont
            btn_LegendFont.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_LegendFont.Location = new Point(442, 53);
            btn_LegendFont.Name = "btn_LegendFont";
            btn_LegendFont.Size = new Size(92, 30);
            btn_LegendFont.TabIndex = 27;
            btn_LegendFont.Text = "Font";
            btn_LegendFont.UseVisualStyleBackColor = true;
            btn_LegendFont.Click += btn_LegendFont_Click;
            // tabTitle
            tabTitle.Controls.Add(btn_SubCaptionFont);
            tabTitle.Controls.Add(lbl_TitleLogo);
            tabTitle.Controls.Add(pic_TitleLogo);
            tabTitle.Controls.Add(lbl_TitleAuthor);
            tabTitle.Controls.Add(txt_TitleAuthor);
            tabTitle.Controls.Add(txt_TitleDate);
            tabTitle.Controls.Add(txt_Caption);
            tabTitle.Controls.Add(lbl_TitleDate);
            tabTitle.Controls.Add(btn_CaptionFont);
            tabTitle.Controls.Add(chck_CaptionVisible);
            tabTitle.Controls.Add(lbl_Caption);
            tabTitle.Location = new Point(4, 24);
            tabTitle.Name = "tabTitle";
            tabTitle.Padding = new Padding(3);
            tabTitle.Size = new Size(889, 583);
            tabTitle.TabIndex = 4;
            tabTitle.Text = "Titles";
            tabTitle.UseVisualStyleBackColor = true;
            // btn_SubCaptionFont
            btn_SubCaptionFont.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_SubCaptionFont.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_SubCaptionFont.Location = new Point(160, 117);
            btn_SubCaptionFont.Name = "btn_SubCaptionFont";
            btn_SubCaptionFont.Size = new Size(87, 35);
            btn_SubCaptionFont.TabIndex = 28;
            btn_SubCaptionFont.Text = "Font";
            btn_SubCaptionFont.UseVisualStyleBackColor = true;
            btn_SubCaptionFont.Click += btn_SubCaptionFont_Click;
            // lbl_TitleLogo
            lbl_TitleLogo.AutoSize = true;
            lbl_TitleLogo.Location = new Point(9, 194);
            lbl_TitleLogo.Name = "lbl_TitleLogo";
            lbl_TitleLogo.Size = new Size(205, 15);
            lbl_TitleLogo.TabIndex = 27;
            lbl_TitleLogo.Text = "Logo (Double Click Below Box)";
            // pic_TitleLogo
            pic_TitleLogo.BorderStyle = BorderStyle.Fixed3D;
            pic_TitleLogo.Location = new Point(12, 212);
            pic_TitleLogo.Name = "pic_TitleLogo";
            pic_TitleLogo.Size = new Size(235, 187);
            pic_TitleLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            pic_TitleLogo.TabIndex = 26;
            pic_TitleLogo.TabStop = false;
            pic_TitleLogo.DoubleClick += pic_TitleIcon_DoubleClick;
            // lbl_TitleAuthor
            lbl_TitleAuthor.AutoSize = true;
            lbl_TitleAuthor.Location = new Point(9, 149);
            lbl_TitleAuthor.Name = "lbl_TitleAuthor";
            lbl_TitleAuthor.Size = new Size(48, 15);
            lbl_TitleAuthor.TabIndex = 25;
            lbl_TitleAuthor.Text = "Author";
            // txt_TitleAuthor
            txt_TitleAuthor.Location = new Point(12, 167);
            txt_TitleAuthor.Name = "txt_TitleAuthor";
            txt_TitleAuthor.Size = new Size(235, 21);
            txt_TitleAuthor.TabIndex = 24;
            // txt_TitleDate
            txt_TitleDate.Location = new Point(12, 124);
            txt_TitleDate.Name = "txt_TitleDate";
            txt_TitleDate.Size = new Size(142, 21);
            txt_TitleDate.TabIndex = 22;
            // txt_Caption
            txt_Caption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txt_Caption.Location = new Point(12, 60);
            txt_Caption.Name = "txt_Caption";
            txt_Caption.Size = new Size(806, 21);
            txt_Caption.TabIndex = 1;
            // lbl_TitleDate
            lbl_TitleDate.AutoSize = true;
            lbl_TitleDate.Location = new Point(9, 106);
            lbl_TitleDate.Name = "lbl_TitleDate";
            lbl_TitleDate.Size = new Size(37, 15);
            lbl_TitleDate.TabIndex = 23;
            lbl_TitleDate.Text = "Date";
            // btn_CaptionFont
            btn_CaptionFont.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_CaptionFont.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_CaptionFont.Location = new Point(820, 53);
            btn_CaptionFont.Name = "btn_CaptionFont";
            btn_CaptionFont.Size = new Size(63, 35);
            btn_CaptionFont.TabIndex = 21;
            btn_CaptionFont.Text = "Font";
            btn_CaptionFont.UseVisualStyleBackColor = true;
            btn_CaptionFont.Click += btn_CaptionFont_Click;
            // chck_CaptionVisible
            chck_CaptionVisible.AutoSize = true;
            chck_CaptionVisible.Location = new Point(12, 15);
            chck_CaptionVisible.Name = "chck_CaptionVisible";
            chck_CaptionVisible.Size = new Size(84, 19);
            chck_CaptionVisible.TabIndex = 2;
            chck_CaptionVisible.Text = "Is Visible";
            chck_CaptionVisible.UseVisualStyleBackColor = true;
            // lbl_Caption
            lbl_Caption.AutoSize = true;
            lbl_Caption.Location = new Point(9, 42);
            lbl_Caption.Name = "lbl_Caption";
            lbl_Caption.Size = new Size(56, 15);
            lbl_Caption.TabIndex = 0;
            lbl_Caption.Text = "Caption";
            // tabInterval
            tabInterval.Controls.Add(btn_AddInterval);
            tabInterval.Controls.Add(cmbIntervalType);
            tabInterval.Controls.Add(lbl_IntervalType);
            tabInterval.Controls.Add(viewerInterval);
            tabInterval.Controls.Add(chck_IntervalVisible);
            tabInterval.Controls.Add(cmbIntervalColumn);
            tabInterval.Controls.Add(lbl_IntervalColumn);
            tabInterval.Controls.Add(cmbIntervalTable);
            tabInterval.Controls.Add(lbl_IntervalTable);
            tabInterval.Location = new Point(4, 24);
            tabInterval.Name = "tabInterval";
            tabInterval.Padding = new Padding(3);
            tabInterval.Size = new Size(889, 583);
            tabInterval.TabIndex = 3;
            tabInterval.Text = "Interval";
            tabInterval.UseVisualStyleBackColor = true;
            // btn_AddInterval
            btn_AddInterval.Location = new Point(11, 60);
            btn_AddInterval.Name = "btn_AddInterval";
            btn_AddInterval.Size = new Size(75, 37);
            btn_AddInterval.TabIndex = 11;
            btn_AddInterval.Text = "Add";
            btn_AddInterval.UseVisualStyleBackColor = true;
            btn_AddInterval.Click += btn_AddInterval_Click;
            // cmbIntervalType
            cmbIntervalType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbIntervalType.FormattingEnabled = true;
            cmbIntervalType.Location = new Point(532, 30);
            cmbIntervalType.Name = "cmbIntervalType";
            cmbIntervalType.Size = new Size(156, 23);
            cmbIntervalType.TabIndex = 10;
            // lbl_IntervalType
            lbl_IntervalType.AutoSize = true;
            lbl_IntervalType.Location = new Point(529, 12);
            lbl_IntervalType.Name = "lbl_IntervalType";
            lbl_IntervalType.Size = new Size(88, 15);
            lbl_IntervalType.TabIndex = 9;
            lbl_IntervalType.Text = "Interval Type";
            // viewerInterval
            viewerInterval.AllowUserToAddRows = false;
            viewerInterval.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            viewerInterval.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            viewerInterval.Columns.AddRange(new DataGridViewColumn[]
            {
                IntervalTable, IntervalColumn, IntervalType, IsVisible, StyleFile, SingleColor, Legend,
                LegendNewColumn, BoxSize, Offset
            });
            viewerInterval.Location = new Point(6, 135);
            viewerInterval.Name = "viewerInterval";
            viewerInterval.Size = new Size(877, 442);
            viewerInterval.TabIndex = 8;
            viewerInterval.CellContentClick += viewerInterval_CellContentClick;
            // IntervalTable
            IntervalTable.HeaderText = "Interval Table";
            IntervalTable.Name = "IntervalTable";
            IntervalTable.Width = 250;
            // IntervalColumn
            IntervalColumn.HeaderText = "Interval Column";
            IntervalColumn.Name = "IntervalColumn";
            IntervalColumn.Width = 150;
            // IntervalType
            IntervalType.HeaderText = "Interval Type";
            IntervalType.Name = "IntervalType";
            // IsVisible
            IsVisible.HeaderText = "Is Visible";
            IsVisible.Name = "IsVisible";
            // StyleFile
            StyleFile.HeaderText = "StyleFile";
            StyleFile.Name = "StyleFile";
            // SingleColor
            SingleColor.HeaderText = "SingleColor";
            SingleColor.Name = "SingleColor";
            // Legend
            Legend.HeaderText = "Legend";
            Legend.Name = "Legend";
            // LegendNewColumn
            LegendNewColumn.HeaderText = "Legend New Column";
            LegendNewColumn.Name = "LegendNewColumn";
            // BoxSize
            BoxSize.HeaderText = "BoxSize";
            BoxSize.Name = "BoxSize";
            // Offset
            Offset.HeaderText = "Offset";
            Offset.Name = "Offset";
            // chck_IntervalVisible
            chck_IntervalVisible.AutoSize = true;
            chck_IntervalVisible.Location = new Point(705, 32);
            chck_IntervalVisible.Name = "chck_IntervalVisible";
            chck_IntervalVisible.Size = new Size(84, 19);
            chck_IntervalVisible.TabIndex = 7;
            chck_IntervalVisible.Text = "Is Visible";
            chck_IntervalVisible.UseVisualStyleBackColor = true;
            // cmbIntervalColumn
            cmbIntervalColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbIntervalColumn.FormattingEnabled = true;
            cmbIntervalColumn.Location = new Point(271, 30);
            cmbIntervalColumn.Name = "cmbIntervalColumn";
            cmbIntervalColumn.Size = new Size(243, 23);
            cmbIntervalColumn.TabIndex = 6;
            // lbl_IntervalColumn
            lbl_IntervalColumn.AutoSize = true;
            lbl_IntervalColumn.Location = new Point(268, 12);
            lbl_IntervalColumn.Name = "lbl_IntervalColumn";
            lbl_IntervalColumn.Size = new Size(107, 15);
            lbl_IntervalColumn.TabIndex = 5;
            lbl_IntervalColumn.Text = "Interval Column";
            // cmbIntervalTable
            cmbIntervalTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbIntervalTable.FormattingEnabled = true;
            cmbIntervalTable.Location = new Point(11, 30);
            cmbIntervalTable.Name = "cmbIntervalTable";
            cmbIntervalTable.Size = new Size(243, 23);
            cmbIntervalTable.TabIndex = 4;
            cmbIntervalTable.SelectedIndexChanged += cmbIntervalTable_SelectedIndexChanged;
            // lbl_IntervalTable
            lbl_IntervalTable.AutoSize = true;
            lbl_IntervalTable.Location = new Point(8, 12);
            lbl_IntervalTable.Name = "lbl_IntervalTable";
            lbl_IntervalTable.Size = new Size(94, 15);
            lbl_IntervalTable.TabIndex = 3;
            lbl_IntervalTable.Text = "Interval Table";
            // tabHole
            tabHole.Controls.Add(cmbDrillHoleTable);
            tabHole.Controls.Add(lblDrillHoleTable);
            tabHole.Controls.Add(btn_HoleColor);
            tabHole.Controls.Add(chck_HoleVisible);
            tabHole.Controls.Add(grp_Options);
            tabHole.Controls.Add(btn_HoleFont);
            tabHole.Controls.Add(cmbDrillHoleSurveyTable);
            tabHole.Controls.Add(lblDrillHoleSurveyTable);
            tabHole.Location = new Point(4, 24);
            tabHole.Name = "tabHole";
            tabHole.Padding = new Padding(3);
            tabHole.Size = new Size(889, 583);
            tabHole.TabIndex = 2;
            tabHole.Text = "Holes";
            tabHole.UseVisualStyleBackColor = true;
            // cmbDrillHoleTable
            cmbDrillHoleTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDrillHoleTable.FormattingEnabled = true;
            cmbDrillHoleTable.Location = new Point(11, 39);
            cmbDrillHoleTable.Name = "cmbDrillHoleTable";
            cmbDrillHoleTable.Size = new Size(281, 23);
            cmbDrillHoleTable.TabIndex = 25;
            // lblDrillHoleTable
            lblDrillHoleTable.AutoSize = true;
            lblDrillHoleTable.Location = new Point(8, 20);
            lblDrillHoleTable.Name = "lblDrillHoleTable";
            lblDrillHoleTable.Size = new Size(108, 15);
            lblDrillHoleTable.TabIndex = 24;
            lblDrillHoleTable.Text = "Drill Hole Table";
            // btn_HoleColor
            btn_HoleColor.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_HoleColor.Location = new Point(153, 248);
            btn_HoleColor.Name = "btn_HoleColor";
            btn_HoleColor.Size = new Size(139, 39);
            btn_HoleColor.TabIndex = 23;
            btn_HoleColor.Text = "Color";
            btn_HoleColor.UseVisualStyleBackColor = true;
            btn_HoleColor.Click += btn_HoleColor_Click;
            // chck_HoleVisible
            chck_HoleVisible.AutoSize = true;
            chck_HoleVisible.Location = new Point(11, 63);
            chck_HoleVisible.Name = "chck_HoleVisible";
            chck_HoleVisible.Size = new Size(84, 19);
            chck_HoleVisible.TabIndex = 22;
            chck_HoleVisible.Text = "Is Visible";
            chck_HoleVisible.UseVisualStyleBackColor = true;
            // grp_Options
            grp_Options.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grp_Options.Controls.Add(chck_AlwaysTop);
            grp_Options.Controls.Add(chck_HoleLegend);
            grp_Options.Controls.Add(txt_TextureWidth);
            grp_Options.Controls.Add(lbl_TextureWidth);
            grp_Options.Controls.Add(chck_ShowAnyTexture);
            grp_Options.Controls.Add(chck_HoleLabelVisible);
            grp_Options.Controls.Add(chck_MaxDepthVisible);
            grp_Options.Location = new Point(11, 86);
            grp_Options.Name = "grp_Options";
            grp_Options.Size = new Size(870, 156);
            grp_Options.TabIndex = 21;
            grp_Options.TabStop = false;
            grp_Options.Text = "Options";
            // chck_AlwaysTop
            chck_AlwaysTop.AutoSize = true;
            chck_AlwaysTop.Location = new Point(281, 29);
            chck_AlwaysTop.Name = "chck_AlwaysTop";
            chck_AlwaysTop.Size = new Size(97, 19);
            chck_AlwaysTop.TabIndex = 25;
            chck_AlwaysTop.Text = "Always Top";
            chck_AlwaysTop.UseVisualStyleBackColor = true;
            // chck_HoleLegend
            chck_HoleLegend.AutoSize = true;
            chck_HoleLegend.Location = new Point(6, 79);
            chck_HoleLegend.Name = "chck_HoleLegend";
            chck_HoleLegend.Size = new Size(74, 19);
            chck_HoleLegend.TabIndex = 24;
            chck_HoleLegend.Text = "Legend";
            chck_HoleLegend.UseVisualStyleBackColor = true;
            // txt_TextureWidth
            txt_TextureWidth.Location = new Point(119, 123);
            txt_TextureWidth.Name = "txt_TextureWidth";
            txt_TextureWidth.Size = new Size(44, 21);
            txt_TextureWidth.TabIndex = 23;
            txt_TextureWidth.Text = "15";
            // lbl_TextureWidth
            lbl_TextureWidth.AutoSize = true;
            lbl_TextureWidth.Location = new Point(3, 126);
            lbl_TextureWidth.Name = "lbl_TextureWidth";
            lbl_TextureWidth.Size = new Size(95, 15);
            lbl_TextureWidth.TabIndex = 22;
            lbl_TextureWidth.Text = "Texture Width";
            // chck_ShowAnyTexture
            chck_ShowAnyTexture.AutoSize = true;
            chck_ShowAnyTexture.Location = new Point(6, 104);
            chck_ShowAnyTexture.Name = "chck_ShowAnyTexture";
            chck_ShowAnyTexture.Size = new Size(175, 19);
            chck_ShowAnyTexture.TabIndex = 2;
            chck_ShowAnyTexture.Text = "Show Any Rock Texture";
            chck_ShowAnyTexture.UseVisualStyleBackColor = true;
            // chck_HoleLabelVisible
            chck_HoleLabelVisible.AutoSize = true;
            chck_HoleLabelVisible.Location = new Point(6, 54);
            chck_HoleLabelVisible.Name = "chck_HoleLabelVisible";
            chck_HoleLabelVisible.Size = new Size(124, 19);
            chck_HoleLabelVisible.TabIndex = 1;
            chck_HoleLabelVisible.Text = "Is Label Visible";
            chck_HoleLabelVisible.UseVisualStyleBackColor = true;
            // chck_MaxDepthVisible
            chck_MaxDepthVisible.AutoSize = true;
            chck_MaxDepthVisible.Location = new Point(6, 29);
            chck_MaxDepthVisible.Name = "chck_MaxDepthVisible";
            chck_MaxDepthVisible.Size = new Size(157, 19);
            chck_MaxDepthVisible.TabIndex = 0;
            chck_MaxDepthVisible.Text = "Is Max Depth Visible";
            chck_MaxDepthVisible.UseVisualStyleBackColor = true;
            // btn_HoleFont
            btn_HoleFont.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_HoleFont.Location = new Point(11, 248);
            btn_HoleFont.Name = "btn_HoleFont";
            btn_HoleFont.Size = new Size(136, 39);
            btn_HoleFont.TabIndex = 20;
            btn_HoleFont.Text = "Font";
            btn_HoleFont.UseVisualStyleBackColor = true;
            btn_HoleFont.Click += btn_HoleFont_Click;
            // cmbDrillHoleSurveyTable
            cmbDrillHoleSurveyTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDrillHoleSurveyTable.FormattingEnabled = true;
            cmbDrillHoleSurveyTable.Location = new Point(298, 39);
            cmbDrillHoleSurveyTable.Name = "cmbDrillHoleSurveyTable";
            cmbDrillHoleSurveyTable.Size = new Size(281, 23);
            cmbDrillHoleSurveyTable.TabIndex = 3;
            cmbDrillHoleSurveyTable.SelectedIndexChanged += cmbDrillHoleSurveyTable_SelectedIndexChanged;
            // lblDrillHoleSurveyTable
            lblDrillHoleSurveyTable.AutoSize = true;
            lblDrillHoleSurveyTable.Location = new Point(295, 20);
            lblDrillHoleSurveyTable.Name = "lblDrillHoleSurveyTable";
            lblDrillHoleSurveyTable.Size = new Size(154, 15);
            lblDrillHoleSurveyTable.TabIndex = 2;
            lblDrillHoleSurveyTable.Text = "Drill Hole Survey Table";
            // tabLocation
            tabLocation.Controls.Add(chck_ShowSectionLine);
            tabLocation.Controls.Add(grp_NortArrow);
            tabLocation.Controls.Add(grp_ScaleBar);
            tabLocation.Controls.Add(grp_GridProperty);
            tabLocation.Controls.Add(txtBottom);
            tabLocation.Controls.Add(txtAzimuth);
            tabLocation.Controls.Add(txtWidth);
            tabLocation.Controls.Add(txtEastingRight);
            tabLocation.Controls.Add(txtNorthing);
            tabLocation.Controls.Add(txtEastingLeft);
            tabLocation.Controls.Add(txtElevation);
            tabLocation.Controls.Add(lblBottom);
            tabLocation.Controls.Add(lblAzimuth);
            tabLocation.Controls.Add(lblWidth);
            tabLocation.Controls.Add(lblEastingRight);
            tabLocation.Controls.Add(lblNorthing);
            tabLocation.Controls.Add(lblEastingLeft);
            tabLocation.Controls.Add(lblElevation);
            tabLocation.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tabLocation.Location = new Point(4, 24);
            tabLocation.Name = "tabLocation";
            tabLocation.Padding = new Padding(3);
            tabLocation.Size = new Size(889, 583);
            tabLocation.TabIndex = 0;
            tabLocation.Text = "Location";
            tabLocation.UseVisualStyleBackColor = true;
            // chck_ShowSectionLine
            chck_ShowSectionLine.AutoSize = true;
            chck_ShowSectionLine.Checked = true;
            chck_ShowSectionLine.CheckState = CheckState.Checked;
            chck_ShowSectionLine.Location = new Point(388, 107);
            chck_ShowSectionLine.Name = "chck_ShowSectionLine";
            chck_ShowSectionLine.Size = new Size(128, 19);
            chck_ShowSectionLine.TabIndex = 21;
            chck_ShowSectionLine.Text = "Show Section Line";
            chck_ShowSectionLine.UseVisualStyleBackColor = true;
            // grp_NortArrow
            grp_NortArrow.BackColor = Color.LightGray;
            grp_NortArrow.Controls.Add(chck_NorthArrowVisible);
            grp_NortArrow.Controls.Add(btn_NorthArrowFont);
            grp_NortArrow.Controls.Add(txt_NorthArrowSize);
            grp_NortArrow.Controls.Add(lbl_NorthArrowSize);
            grp_NortArrow.Location = new Point(11, 391);
            grp_NortArrow.Name = "grp_NortArrow";
            grp_NortArrow.Size = new Size(793, 67);
            grp_NortArrow.TabIndex = 18;
            grp_NortArrow.TabStop = false;
            grp_NortArrow.Text = "North Arrow";
            // chck_NorthArrowVisible
            chck_NorthArrowVisible.AutoSize = true;
            chck_NorthArrowVisible.Location = new Point(236, 23);
            chck_NorthArrowVisible.Name = "chck_NorthArrowVisible";
            chck_NorthArrowVisible.Size = new Size(62, 19);
            chck_NorthArrowVisible.TabIndex = 28;
            chck_NorthArrowVisible.Text = "Visible";
            chck_NorthArrowVisible.UseVisualStyleBackColor = true;
            // btn_NorthArrowFont
            btn_NorthArrowFont.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_NorthArrowFont.Location = new Point(138, 16);
            btn_NorthArrowFont.Name = "btn_NorthArrowFont";
            btn_NorthArrowFont.Size = new Size(92, 30);
            btn_NorthArrowFont.TabIndex = 27;
            btn_NorthArrowFont.Text = "Font";
            btn_NorthArrowFont.UseVisualStyleBackColor = true;
            btn_NorthArrowFont.Click += btn_NorthArrowFont_Click;
            // txt_NorthArrowSize
            txt_NorthArrowSize.Location = new Point(53, 20);
            txt_NorthArrowSize.Name = "txt_NorthArrowSize";
            txt_NorthArrowSize.Size = new Size(72, 21);
            txt_NorthArrowSize.TabIndex = 24;
            txt_NorthArrowSize.Text = "50";
            // lbl_NorthArrowSize
            lbl_NorthArrowSize.AutoSize = true;
            lbl_NorthArrowSize.Location = new Point(9, 23);
            lbl_NorthArrowSize.Name = "lbl_NorthArrowSize";
            lbl_NorthArrowSize.Size = new Size(31, 15);
            lbl_NorthArrowSize.TabIndex = 23;
            lbl_NorthArrowSize.Text = "Size";
            // grp_ScaleBar
            grp_ScaleBar.Controls.Add(btn_ScalebarFont);
            grp_ScaleBar.Controls.Add(nmb_SectionLine);
            grp_ScaleBar.Controls.Add(lbl_SectionLineNumber);
            grp_ScaleBar.Controls.Add(lbl_ScaleM);
            grp_ScaleBar.Controls.Add(txt_ScaleM);
            grp_ScaleBar.Controls.Add(lbl_ScaleCM);
            grp_ScaleBar.Location = new Point(11, 321);
            grp_ScaleBar.Name = "grp_ScaleBar";
            grp_ScaleBar.Size = new Size(793, 64);
            grp_ScaleBar.TabIndex = 17;
            grp_ScaleBar.TabStop = false;
            grp_ScaleBar.Text = "Scalebar";
            // btn_ScalebarFont
            btn_ScalebarFont.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_ScalebarFont.Location = new Point(285, 20);
            btn_ScalebarFont.Name = "btn_ScalebarFont";
            btn_ScalebarFont.Size = new Size(112, 30);
            btn_ScalebarFont.TabIndex = 26;
            btn_ScalebarFont.Text = "Font";
            btn_ScalebarFont.UseVisualStyleBackColor = true;
            btn_ScalebarFont.Click += btn_ScalebarFont_Click;
            // nmb_SectionLine
            nmb_SectionLine.Location = new Point(232, 24);
            nmb_SectionLine.Maximum = 10;
            nmb_SectionLine.Minimum = 1;
            nmb_SectionLine.Name = "nmb_SectionLine";
            nmb_SectionLine.Size = new Size(47, 21);
            nmb_SectionLine.TabIndex = 25;
            nmb_SectionLine.Value = 1;
            // lbl_SectionLineNumber
            lbl_SectionLineNumber.AutoSize = true;
            lbl_SectionLineNumber.Location = new Point(151, 26);
            lbl_SectionLineNumber.Name = "lbl_SectionLineNumber";
            lbl_SectionLineNumber.Size = new Size(79, 15);
            lbl_SectionLineNumber.TabIndex = 24;
            lbl_SectionLineNumber.Text = "Line Number";
            // lbl_ScaleM
            lbl_ScaleM.AutoSize = true;
            lbl_ScaleM.Location = new Point(115, 26);
            lbl_ScaleM.Name = "lbl_ScaleM";
            lbl_ScaleM.Size = new Size(18, 15);
            lbl_ScaleM.TabIndex = 23;
            lbl_ScaleM.Text = "M";
            // txt_ScaleM
            txt_ScaleM.Location = new Point(47, 23);
            txt_ScaleM.Name = "txt_ScaleM";
            txt_ScaleM.Size = new Size(64, 21);
            txt_ScaleM.TabIndex = 22;
            txt_ScaleM.Text = "50";
            // lbl_ScaleCM
            lbl_ScaleCM.AutoSize = true;
            lbl_ScaleCM.Location = new Point(11, 26);
            lbl_ScaleCM.Name = "lbl_ScaleCM";
            lbl_ScaleCM.Size = new Size(36, 15);
            lbl_ScaleCM.TabIndex = 21;
            lbl_ScaleCM.Text = "1 CM";
            // grp_GridProperty
            grp_GridProperty.BackColor = Color.LightGray;
            grp_GridProperty.Controls.Add(chck_GridLabelVertical);
            grp_GridProperty.Controls.Add(btn_GridFont);
            grp_GridProperty.Controls.Add(chck_LabelVisible);
            grp_GridProperty.Controls.Add(txt_HorizontalInterval);
            grp_GridProperty.Controls.Add(lbl_HorizontalInterval);
            grp_GridProperty.Controls.Add(txt_VerticalInterval);
            grp_GridProperty.Controls.Add(lblVerticalInterval);
            grp_GridProperty.Location = new Point(11, 157);
            grp_GridProperty.Name = "grp_GridProperty";
            grp_GridProperty.Size = new Size(793, 158);
            grp_GridProperty.TabIndex = 16;
            grp_GridProperty.TabStop = false;
            grp_GridProperty.Text = "Grid Properties";
            // chck_GridLabelVertical
            chck_GridLabelVertical.AutoSize = true;
            chck_GridLabelVertical.Location = new Point(214, 35);
            chck_GridLabelVertical.Name = "chck_GridLabelVertical";
            chck_GridLabelVertical.Size = new Size(100, 19);
            chck_GridLabelVertical.TabIndex = 20;
            chck_GridLabelVertical.Text = "Label Vertical";
            chck_GridLabelVertical.UseVisualStyleBackColor = true;
            // btn_GridFont
            btn_GridFont.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_GridFont.Location = new Point(13, 119);
            btn_GridFont.Name = "btn_GridFont";
            btn_GridFont.Size = new Size(112, 30);
            btn_GridFont.TabIndex = 19;
            btn_GridFont.Text = "Font";
            btn_GridFont.UseVisualStyleBackColor = true;
            btn_GridFont.Click += btn_GridFont_Click;
            // chck_LabelVisible
            chck_LabelVisible.AutoSize = true;
            chck_LabelVisible.Checked = true;
            chck_LabelVisible.CheckState = CheckState.Checked;
            chck_LabelVisible.Location = new Point(13, 94);
            chck_LabelVisible.Name = "chck_LabelVisible";
            chck_LabelVisible.Size = new Size(96, 19);
            chck_LabelVisible.TabIndex = 18;
            chck_LabelVisible.Text = "Label Visible";
            chck_LabelVisible.UseVisualStyleBackColor = true;
            // txt_HorizontalInterval
            txt_HorizontalInterval.Location = new Point(121, 59);
            txt_HorizontalInterval.Name = "txt_HorizontalInterval";
            txt_HorizontalInterval.Size = new Size(86, 21);
            txt_HorizontalInterval.TabIndex = 17;
            txt_HorizontalInterval.Text = "100";
            // lbl_HorizontalInterval
            lbl_HorizontalInterval.AutoSize = true;
            lbl_HorizontalInterval.Location = new Point(10, 65);
            lbl_HorizontalInterval.Name = "lbl_HorizontalInterval";
            lbl_HorizontalInterval.Size = new Size(105, 15);
            lbl_HorizontalInterval.TabIndex = 16;
            lbl_HorizontalInterval.Text = "Horizontal Interval";
            // txt_VerticalInterval
            txt_VerticalInterval.Location = new Point(121, 32);
            txt_VerticalInterval.Name = "txt_VerticalInterval";
            txt_VerticalInterval.Size = new Size(86, 21);
            txt_VerticalInterval.TabIndex = 15;
            txt_VerticalInterval.Text = "100";
            // lblVerticalInterval
            lblVerticalInterval.AutoSize = true;
            lblVerticalInterval.Location = new Point(10, 34);
            lblVerticalInterval.Name = "lblVerticalInterval";
            lblVerticalInterval.Size = new Size(89, 15);
            lblVerticalInterval.TabIndex = 14;
            lblVerticalInterval.Text = "Vertical Interval";
            // txtBottom
            txtBottom.Location = new Point(247, 19);
            txtBottom.Name = "txtBottom";
            txtBottom.Size = new Size(86, 21);
            txtBottom.TabIndex = 13;
            txtBottom.Text = "-50";
            // txtAzimuth
            txtAzimuth.Enabled = false;
            txtAzimuth.Location = new Point(296, 107);
            txtAzimuth.Name = "txtAzimuth";
            txtAzimuth.Size = new Size(86, 21);
            txtAzimuth.TabIndex = 11;
            txtAzimuth.Text = "50";
            // txtWidth
            txtWidth.Location = new Point(106, 107);
            txtWidth.Name = "txtWidth";
            txtWidth.Size = new Size(64, 21);
            txtWidth.TabIndex = 9;
            txtWidth.Text = "50";
            // txtEastingRight
            txtEastingRight.Enabled = false;
            txtEastingRight.Location = new Point(406, 46);
            txtEastingRight.Name = "txtEastingRight";
            txtEastingRight.Size = new Size(188, 21);
            txtEastingRight.TabIndex = 7;
            // txtNorthing
            txtNorthing.Enabled = false;
            txtNorthing.Location = new Point(106, 76);
            txtNorthing.Name = "txtNorthing";
            txtNorthing.Size = new Size(184, 21);
            txtNorthing.TabIndex = 5;
            // txtEastingLeft
            txtEastingLeft.Enabled = false;
            txtEastingLeft.Location = new Point(106, 46);
            txtEastingLeft.Name = "txtEastingLeft";
            txtEastingLeft.Size = new Size(184, 21);
            txtEastingLeft.TabIndex = 4;
            // txtElevation
            txtElevation.Location = new Point(84, 19);
            txtElevation.Name = "txtElevation";
            txtElevation.Size = new Size(86, 21);
            txtElevation.TabIndex = 3;
            txtElevation.Text = "250";
            // lblBottom
            lblBottom.AutoSize = true;
            lblBottom.Location = new Point(195, 22);
            lblBottom.Name = "lblBottom";
            lblBottom.Size = new Size(46, 15);
            lblBottom.TabIndex = 12;
            lblBottom.Text = "Bottom";
            // lblAzimuth
            lblAzimuth.AutoSize = true;
            lblAzimuth.Location = new Point(195, 110);
            lblAzimuth.Name = "lblAzimuth";
            lblAzimuth.Size = new Size(90, 15);
            lblAzimuth.TabIndex = 10;
            lblAzimuth.Text = "Azumuth (deg.)";
            // lblWidth
            lblWidth.AutoSize = true;
            lblWidth.Location = new Point(8, 110);
            lblWidth.Name = "lblWidth";
            lblWidth.Size = new Size(74, 15);
            lblWidth.TabIndex = 8;
            lblWidth.Text = "Width (m) +-";
            // lblEastingRight
            lblEastingRight.AutoSize = true;
            lblEastingRight.Location = new Point(296, 49);
            lblEastingRight.Name = "lblEastingRight";
            lblEastingRight.Size = new Size(80, 15);
            lblEastingRight.TabIndex = 6;
            lblEastingRight.Text = "Right Easting";
            // lblNorthing
            lblNorthing.AutoSize = true;
            lblNorthing.Location = new Point(8, 82);
            lblNorthing.Name = "lblNorthing";
            lblNorthing.Size = new Size(54, 15);
            lblNorthing.TabIndex = 2;
            lblNorthing.Text = "Northing";
            // lblEastingLeft
            lblEastingLeft.AutoSize = true;
            lblEastingLeft.Location = new Point(8, 53);
            lblEastingLeft.Name = "lblEastingLeft";
            lblEastingLeft.Size = new Size(71, 15);
            lblEastingLeft.TabIndex = 1;
            lblEastingLeft.Text = "Left Easting";
            // lblElevation
            lblElevation.AutoSize = true;
            lblElevation.Location = new Point(8, 22);
            lblElevation.Name = "lblElevation";
            lblElevation.Size = new Size(57, 15);
            lblElevation.TabIndex = 0;
            lblElevation.Text = "Elevation";
            // tabControl1
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tabLocation);
            tabControl1.Controls.Add(tabHole);
            tabControl1.Controls.Add(tabInterval);
            tabControl1.Controls.Add(tabTitle);
            tabControl1.Controls.Add(tabLegend);
            tabControl1.Controls.Add(tabDrawing);
            tabControl1.Controls.Add(tabContour);
            tabControl1.Location = new Point(0, 0);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(897, 611);
            tabControl1.TabIndex = 0;
            // tabContour
            tabContour.Controls.Add(txt_ContourWidth);
            tabContour.Controls.Add(lbl_ContourWidth);
            tabContour.Controls.Add(btn_ContourColor);
            tabContour.Controls.Add(txt_ContourInterval);
            tabContour.Controls.Add(lbl_ContourInterval);
            tabContour.Controls.Add(chck_ContourVisible);
            tabContour.Controls.Add(btn_BrowseContourPath);
            tabContour.Controls.Add(txt_ContourSavePath);
            tabContour.Controls.Add(lbl_ContourSavePath);
            tabContour.Location = new Point(4, 24);
            tabContour.Name = "tabContour";
            tabContour.Padding = new Padding(3);
            tabContour.Size = new Size(889, 583);
            tabContour.TabIndex = 7;
            tabContour.Text = "Contour";
            tabContour.UseVisualStyleBackColor = true;
            // txt_ContourWidth
            txt_ContourWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txt_ContourWidth.Location = new Point(11, 78);
            txt_ContourWidth.Name = "txt_ContourWidth";
            txt_ContourWidth.Size = new Size(90, 21);
            txt_ContourWidth.TabIndex = 43;
            txt_ContourWidth.Text = "3";
            // lbl_ContourWidth
            lbl_ContourWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lbl_ContourWidth.AutoSize = true;
            lbl_ContourWidth.Location = new Point(8, 60);
            lbl_ContourWidth.Name = "lbl_ContourWidth";
            lbl_ContourWidth.Size = new Size(43, 15);
            lbl_ContourWidth.TabIndex = 42;
            lbl_ContourWidth.Text = "Width";
            // btn_ContourColor
            btn_ContourColor.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_ContourColor.Location = new Point(122, 74);
            btn_ContourColor.Name = "btn_ContourColor";
            btn_ContourColor.Size = new Size(90, 29);
            btn_ContourColor.TabIndex = 41;
            btn_ContourColor.Text = "Color";
            btn_ContourColor.UseVisualStyleBackColor = true;
            btn_ContourColor.Click += btn_ContourColor_Click;
            // txt_ContourInterval
            txt_ContourInterval.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txt_ContourInterval.Location = new Point(232, 78);
            txt_ContourInterval.Name = "txt_ContourInterval";
            txt_ContourInterval.Size = new Size(90, 21);
            txt_ContourInterval.TabIndex = 40;
            txt_ContourInterval.Text = "100";
            // lbl_ContourInterval
            lbl_ContourInterval.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lbl_ContourInterval.AutoSize = true;
            lbl_ContourInterval.Location = new Point(229, 60);
            lbl_ContourInterval.Name = "lbl_ContourInterval";
            lbl_ContourInterval.Size = new Size(54, 15);
            lbl_ContourInterval.TabIndex = 39;
            lbl_ContourInterval.Text = "Interval";
            // chck_ContourVisible
            chck_ContourVisible.AutoSize = true;
            chck_ContourVisible.Location = new Point(11, 114);
            chck_ContourVisible.Name = "chck_ContourVisible";
            chck_ContourVisible.Size = new Size(69, 19);
            chck_ContourVisible.TabIndex = 38;
            chck_ContourVisible.Text = "Visible";
            chck_ContourVisible.UseVisualStyleBackColor = true;
            // btn_BrowseContourPath
            btn_BrowseContourPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_BrowseContourPath.Location = new Point(791, 23);
            btn_BrowseContourPath.Name = "btn_BrowseContourPath";
            btn_BrowseContourPath.Size = new Size(90, 29);
            btn_BrowseContourPath.TabIndex = 37;
            btn_BrowseContourPath.Text = "Browse";
            btn_BrowseContourPath.UseVisualStyleBackColor = true;
            btn_BrowseContourPath.Click += btn_BrowseContourPath_Click;
            // txt_ContourSavePath
            txt_ContourSavePath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txt_ContourSavePath.Location = new Point(9, 27);
            txt_ContourSavePath.Name = "txt_ContourSavePath";
            txt_ContourSavePath.Size = new Size(778, 21);
            txt_ContourSavePath.TabIndex = 36;
            // lbl_ContourSavePath
            lbl_ContourSavePath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lbl_ContourSavePath.AutoSize = true;
            lbl_ContourSavePath.Location = new Point(6, 9);
            lbl_ContourSavePath.Name = "lbl_ContourSavePath";
            lbl_ContourSavePath.Size = new Size(526, 15);
            lbl_ContourSavePath.TabIndex = 35;
            lbl_ContourSavePath.Text = "Would you save contour path as Default contour? So, you can make choose a file.";
            // SectionParams
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(897, 638);
            Controls.Add(tabControl1);
            Controls.Add(btnApply);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Icon = (Icon) resources.GetObject("$this.Icon");
            Name = "SectionParams";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Section Params";
            Load += SectionParams_Load;
            tabDrawing.ResumeLayout(false);
            grp_DrawPolygonProperty.ResumeLayout(false);
            grp_DrawPolygonProperty.PerformLayout();
            tabLegend.ResumeLayout(false);
            tabLegend.PerformLayout();
            tabTitle.ResumeLayout(false);
            tabTitle.PerformLayout();
            ((ISupportInitialize) pic_TitleLogo).EndInit();
            tabInterval.ResumeLayout(false);
            tabInterval.PerformLayout();
            ((ISupportInitialize) viewerInterval).EndInit();
            tabHole.ResumeLayout(false);
            tabHole.PerformLayout();
            grp_Options.ResumeLayout(false);
            grp_Options.PerformLayout();
            tabLocation.ResumeLayout(false);
            tabLocation.PerformLayout();
            grp_NortArrow.ResumeLayout(false);
            grp_NortArrow.PerformLayout();
            grp_ScaleBar.ResumeLayout(false);
            grp_ScaleBar.PerformLayout();
            ((ISupportInitialize) nmb_SectionLine).EndInit();
            grp_GridProperty.ResumeLayout(false);
            grp_GridProperty.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabContour.ResumeLayout(false);
            tabContour.PerformLayout();
            ResumeLayout(false);
        }
    }
}
