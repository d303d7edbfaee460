using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using SharpCrossSection.Data;
using SharpCrossSection.Map;
using SharpCrossSection.Objects;
using SharpStyleEditor.Models;
using Xunit;
using static SharpCrossSection.Tests.FurnitureTests;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class DataTests
    {
        // DH1's collar lies on the section line, 139.6 m from its start.
        const float DH1 = 139.6f;

        internal static TestSectionBox WithHoles(string workbook = "holes.xlsx")
        {
            var box = NewSection();
            box.printDocument1.DefaultPageSettings.Landscape = true;
            var files = new SectionFileToolbar { SectionControl = box };
            Answer(() => Click(files, "btnImport"), FileName(DataFile(workbook)));
            Apply(box, p =>
            {
                p.cmbDrillHoleTable.SelectedItem = "collar";
                p.cmbDrillHoleSurveyTable.SelectedItem = "survey";
                p.txtWidth.Text = "100";
                p.chck_HoleLabelVisible.Checked = true;
                p.chck_MaxDepthVisible.Checked = true;
            });
            box.Paint();
            return box;
        }

        [Theory]
        [InlineData("holes.xlsx")]
        [InlineData("holes.xls")]
        public void ImportPutsOneTablePerSheetAndTheDialogListsThem(string workbook)
        {
            var box = WithHoles(workbook);
            Assert.Equal(new[] { "collar", "survey", "assay", "litho" }, box.DataList.Select(d => d.TableName));
            Assert.Equal(new[] { 3, 9, 6, 6 }, box.DataList.Select(d => d.DataSource.Rows.Count));
            Apply(box, p =>
            {
                Assert.Equal("collar", p.cmbDrillHoleTable.SelectedItem);
                Assert.Contains("litho", p.cmbIntervalTable.Items.Cast<string>());
            });
        }

        [Fact]
        public void WorkbookWithAnUpperCaseExtensionImportsToo()
        {
            string upper = TempFile("HOLES.XLSX");
            System.IO.File.Copy(DataFile("holes.xlsx"), upper);
            var box = NewSection();
            Answer(() => Click(new SectionFileToolbar { SectionControl = box }, "btnImport"), FileName(upper));
            Assert.Equal(4, box.DataList.Count);
        }

        [Fact]
        public void HolesWithinTheSectionWidthAreDrawnAndFramed()
        {
            var box = WithHoles();
            // Three holes of three survey points each, their collars among them.
            Assert.Equal(new[] { 3, 3, 3 }, box.props.Hole.GetCoordinates().GroupBy(c => c.HoleName).Select(h => h.Count()));
            using (Bitmap page = box.Paint())
            {
                Point collar = Pixel(box, 424490 + DH1, 290);
                Assert.True(Dark(page, new Rectangle(collar.X - 6, collar.Y, 12, 40)) > 20);
            }
            Click(new SectionGridToolbar { SectionControl = box }, "btnViewExtend");
            Assert.Equal(360, box.viewport.Top);
            Assert.Equal(100, box.viewport.Bottom, 0);

            // A section without width keeps none of them.
            Apply(box, p => p.txtWidth.Text = "0");
            Assert.Empty(box.props.Hole.GetCoordinates());
        }

        [Fact]
        public void ClickOnAHoleTraceRaisesHoleClick()
        {
            var box = WithHoles();
            var clicked = new List<string>();
            box.props.Hole.HoleClick += (sender, e) => clicked.Add(e.HoleID);
            Point trace = Pixel(box, 424490 + DH1 + 1.5f, 250);
            box.ClickAt(trace.X, trace.Y);
            Assert.Equal(new[] { "DH1" }, clicked);
            Point air = Pixel(box, 424490 + DH1 + 1.5f, 340);
            box.ClickAt(air.X, air.Y);
            Assert.Single(clicked);
        }

        [Fact]
        public void HoleWithoutClipOrTextureWidthDrawsAndHearsClicksOnAVerticalTrace()
        {
            var survey = new System.Data.DataTable();
            foreach (string column in new[] { "id", "X", "Y", "Z", "H" })
                survey.Columns.Add(column);
            survey.Rows.Add("1", "100", "200", "300", "V1");
            survey.Rows.Add("2", "100", "200", "250", "V1");
            survey.Rows.Add("3", "150", "200", "280", "S1");
            var collars = new System.Data.DataTable();
            collars.Columns.Add("H");
            var hole = new DrillHole
            {
                SurveyDataSource = new Data.Data { DataSource = survey, Easting = "X", Northing = "Y", Elevation = "Z", HoleID = "H" },
                HoleDataSource = new Data.Data { DataSource = collars },
                Location = new SharpCrossSection.Models.MouseInfo(),
                ShowAnyTexture = true,
            };
            // Without a clip every hole is kept; a hole of one point is drawn without a trace.
            Assert.Equal(3, hole.GetCoordinates().Count);
            using (var page = new Bitmap(50, 50))
            using (Graphics g = Graphics.FromImage(page))
                hole.Draw(g, 0);
            var clicked = new List<string>();
            hole.HoleClick += (sender, e) => clicked.Add(e.HoleID);
            hole.MouseInfo = new SharpCrossSection.Models.MouseInfo { _coordinate = new PointF(100, 200), _z = 270 };
            Assert.Equal(new[] { "V1" }, clicked);
        }

        /// <summary>Paints the map as Windows would, at the control's own size.</summary>
        static Bitmap PaintMap(SectionMap map)
        {
            var page = new Bitmap(map.Width, map.Height);
            using (Graphics g = Graphics.FromImage(page))
                Call(map, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, map.Width, map.Height)));
            return page;
        }

        /// <summary>The map pixels of each collar, as the map's last paint placed them.</summary>
        static PointF[] Collars(SectionMap map, SectionBox box)
        {
            PointF[] collars = box.props.Hole.GetCoordinates().GroupBy(c => c.HoleName).Select(h => new PointF(h.First().X, -h.First().Y)).ToArray();
            Field<System.Drawing.Drawing2D.Matrix>(map, "transform").TransformPoints(collars);
            return collars;
        }

        [Fact]
        public void PlanMapShowsCollarsZoomsAndPans()
        {
            var box = WithHoles();
            var map = new SectionMap { Width = 250, Height = 650, SectionControl = box };
            Click(new SectionMapToolbar { SectionMapControl = map }, "btnZoom");
            Assert.True(map.viewport.Contains(box.props.Hole.ExtendHoles));
            using (Bitmap page = PaintMap(map))
            {
                foreach (PointF collar in Collars(map, box))
                {
                    Assert.InRange(collar.X, 0, map.Width - 6);
                    Assert.InRange(collar.Y, 20, map.Height - 6);
                    Assert.True(Dark(page, new Rectangle((int)collar.X, (int)collar.Y, 6, 6)) > 3);
                }
            }
            // A section without a hole still paints its map.
            box.props.Hole = null;
            PaintMap(map).Dispose();
        }

        [Fact]
        public void PlanMapWheelPansAndZoomChangesTheExtent()
        {
            var box = WithHoles();
            var map = new SectionMap { Width = 250, Height = 650, SectionControl = box };
            Click(new SectionMapToolbar { SectionMapControl = map }, "btnZoom");
            PointF[] Shown() { PaintMap(map).Dispose(); return Collars(map, box); }
            float Span(PointF[] c) => (float)Math.Sqrt(Math.Pow(c.Last().X - c[0].X, 2) + Math.Pow(c.Last().Y - c[0].Y, 2));
            PointF[] before = Shown();
            // A wheel step toward the user pans a tenth of the viewport's height at the same scale.
            Call(map, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
            PointF[] panned = Shown();
            Assert.True(Span(new[] { before[0], panned[0] }) > 10);
            Assert.Equal(Span(before), Span(panned), 1);
            map.ZoomIn();
            Assert.True(Span(Shown()) > Span(panned) + 10);
            map.ZoomOut();
            map.ZoomOut();
            Assert.True(Span(Shown()) < Span(panned) - 10);
        }

        internal static string StyleFile(string name, params BaseCode[] codes)
        {
            string path = TempFile(name);
            System.IO.File.WriteAllText(path, JsonConvert.SerializeObject(codes.ToList(), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All }));
            return path;
        }

        [Fact]
        public void IntervalRowsDrawAssayLithologyAndTextWithTheirLegend()
        {
            var box = WithHoles();
            string assay = StyleFile("grades.alff",
                new AssayCode { Label = "low", Min = 0, Max = 2, Color = Color.Blue },
                new AssayCode { Label = "high", Min = 2, Max = 5, Color = Color.Red });
            string litho = StyleFile("rocks.lff",
                new LithologyCode { Label = "SAND", Color = Color.Yellow, Type = BaseCode.IntervalType.GraphicBackground },
                new LithologyCode { Label = "CLAY", Color = Color.Lime, Type = BaseCode.IntervalType.GraphicBackground },
                new LithologyCode { Label = "GRANITE", Color = Color.Magenta, Type = BaseCode.IntervalType.GraphicBackground });
            Apply(box, p =>
            {
                p.txt_TextureWidth.Text = "6";
                Tab(p, "tabInterval");
                var rows = new[] { ("assay", "Au", "Column", assay, 0), ("litho", "Rock", "Square", litho, 8), ("litho", "Rock", "Bar", litho, 16),
                    ("litho", "Rock", "Triangle", litho, 24), ("litho", "Rock", "Text", litho, 32) };
                foreach (var (table, column, type, style, offset) in rows)
                {
                    p.cmbIntervalTable.SelectedItem = table;
                    p.cmbIntervalColumn.SelectedItem = column;
                    p.cmbIntervalType.SelectedItem = System.Enum.Parse(typeof(BaseCode.IntervalType), type);
                    p.chck_IntervalVisible.Checked = true;
                    Button(p, "Add").PerformClick();
                    // APPLY waits while a row has no style file. Mono keeps the result of the last
                    // time the dialog was shown, so it is cleared first.
                    p.DialogResult = DialogResult.None;
                    Button(p, "APPLY").PerformClick();
                    Assert.Equal(DialogResult.None, p.DialogResult);
                    var row = p.viewerInterval.Rows[p.viewerInterval.Rows.Count - 1];
                    row.Cells["StyleFile"].Value = style;
                    row.Cells["Offset"].Value = offset;
                }
            });
            Assert.Equal(new[] { "IntervalAssay", "IntervalLithology", "IntervalLithology", "IntervalLithology", "IntervalText" },
                box.props.IntervalFiles.Select(f => f.GetType().Name));
            box.ClickButtonEvent = SectionBox.ClickEvent.Legend;
            // At 1:2000 the whole of the three holes fits in the box.
            box.UnitScale = 2000;
            box.ClickAt(100, 40);
            using (Bitmap page = box.Paint())
            {
                var pixels = Enumerable.Range(0, page.Width).SelectMany(x => Enumerable.Range(0, page.Height).Select(y => (x, y, c: page.GetPixel(x, y)))).ToList();
                foreach (Color color in new[] { Color.Blue, Color.Red, Color.Yellow, Color.Lime, Color.Magenta })
                {
                    // Along the holes, right of the legend, and in the legend.
                    Assert.Contains(pixels, p => p.c.ToArgb() == color.ToArgb() && p.x > 300);
                    Assert.Contains(pixels, p => p.c.ToArgb() == color.ToArgb() && p.x < 400 && p.y >= 40);
                }
            }

            // A click on the SingleColor column's header opens no colour dialog.
            using (var dialog = new SharpCrossSection.Options.SectionParams())
                Answer(() => Call(dialog, "viewerInterval_CellContentClick", dialog.viewerInterval, new DataGridViewCellEventArgs(dialog.viewerInterval.Columns["SingleColor"].Index, -1)));
        }

        [Fact]
        public void ProviderCopiesGridRowsAndReadsWorkbookSheets()
        {
            var grid = new DataGridView();
            grid.Columns.Add("id", "id");
            grid.Columns.Add("H", "H");
            foreach (DataGridViewColumn column in grid.Columns)
                column.ValueType = typeof(string);
            grid.Rows.Add("1", "DH1");
            grid.Rows.Add("2", "DH2");
            var copy = new Data.Data();
            Assert.Equal(2, copy.Provider(grid).Rows.Count);
            // A second call copies the grid afresh.
            Assert.Equal(2, copy.Provider(grid).Rows.Count);

            SharpCrossSection.Options.CompositionRoot.Wire();
            var data = new Data.Data();
            Assert.Equal(9, data.Provider(DataFile("holes.xls"), "survey").Rows.Count);
            var table = data.Provider(DataFile("holes.xlsx"), "survey");
            Assert.Same(table, data.DataSource);
            Assert.Null(data.Provider(DataFile("holes.xlsx"), "missing"));
        }

        [Fact]
        public void StyleFileNamingAForeignTypeIsRefused()
        {
            var interval = new IntervalLithology { StyleFile = StyleFile("good.lff", new LithologyCode { Label = "SAND" }) };
            interval.LoadStyle();
            string bad = TempFile("bad.lff");
            System.IO.File.WriteAllText(bad, System.IO.File.ReadAllText(interval.StyleFile).Replace("SharpStyleEditor.Models.LithologyCode, SharpStyleEditor", "System.IO.FileInfo, mscorlib"));
            interval.StyleFile = bad;
            Assert.Throws<JsonSerializationException>(() => interval.LoadStyle());
            Assert.Equal("SAND", interval.LithologyCodes.Single().Label);
        }
    }
}
