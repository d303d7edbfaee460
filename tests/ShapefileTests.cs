using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SharpCrossSection.Options;
using SharpCrossSection.Services;
using Xunit;
using static SharpCrossSection.Tests.FurnitureTests;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class ShapefileTests
    {
        /// <summary>
        /// A 5 x 5 grid of ground points around the section, rising 1 m for every 10 m east.
        /// </summary>
        internal static string GroundPoints()
        {
            NewSection();
            var grid = new DataGridView();
            foreach (var (name, type) in new[] { ("id", typeof(int)), ("X", typeof(double)), ("Y", typeof(double)), ("ELEVATION", typeof(double)), ("SurveyedBy", typeof(string)) })
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, ValueType = type });
            for (int i = 0; i < 25; i++)
            {
                double x = 424400 + i % 5 * 150, y = 4243900 + i / 5 * 150;
                grid.Rows.Add(i + 1, x, y, 200 + (x - 424400) / 10, "team " + i % 2);
            }
            string path = TempFile("ground.shp");
            CompositionRoot.Resolve<IShapeFileExport>().Save(path, grid, "X", "Y");
            return path;
        }

        [Fact]
        public void GridPointsReadBackWithTheirValues()
        {
            string path = GroundPoints();
            DataTable table = CompositionRoot.Resolve<IShapeFileExport>().ReadFromShapeFilePoint(path);
            Assert.Equal(25, table.Rows.Count);
            DataRow last = table.Rows[24];
            Assert.Equal(424400 + 4 * 150, (double)last["XCoordinate"]);
            Assert.Equal(4243900 + 4 * 150, (double)last["YCoordinate"]);
            Assert.Equal(260f, (float)last["ELEVATION"]);
            // dBASE keeps ten characters of a field name.
            Assert.Equal("team 0", last["SurveyedBy"]);
        }

        [Fact]
        public void ContourFileIsTriangulatedThenDrawnAndFramed()
        {
            string points = GroundPoints();
            string contour = TempFile("contour.shp");
            var box = NewSection();
            box.printDocument1.DefaultPageSettings.Landscape = true;
            var files = new SectionFileToolbar { SectionControl = box };
            Answer(() => Click(files, "btnContour"), FileName(points), FileName(contour));

            DataTable triangles = CompositionRoot.Resolve<IShapeFileExport>().ReadFromShapeFilePoint(contour);
            // 25 points on a grid give 32 triangles, each a closed ring of four vertices.
            Assert.Equal(32 * 4, triangles.Rows.Count);
            Assert.All(triangles.Rows.Cast<DataRow>(), row => Assert.InRange((float)row["Elevation"], 200, 260));
            Assert.True(File.Exists(Path.ChangeExtension(contour, ".prj")));

            Apply(box, p => { p.txt_ContourSavePath.Text = contour; p.chck_ContourVisible.Checked = true; p.txt_ContourInterval.Text = "20"; });
            int samples = box.props.Contour.points.Count;
            Assert.True(samples > 20);
            // A second APPLY derives the ground line again for the new interval.
            Apply(box, p => p.txt_ContourInterval.Text = "10");
            Assert.True(box.props.Contour.points.Count > samples * 3 / 2);
            box.Paint();
            Click(new SectionGridToolbar { SectionControl = box }, "btnViewExtendToContour");
            Assert.InRange(box.props.Contour.ExtendZ.Y, 250, 260);
            Assert.Equal(box.props.Contour.ExtendZ.Y + 50, box.viewport.Top, 1);
            Assert.Equal(box.props.Contour.ExtendZ.X, box.viewport.Bottom, 1);
            // The whole landscape page, 793 pixels high, shows the framed ground.
            box.Height = 793;
            using (Bitmap page = box.Paint())
            {
                // 100 m along the section the ground is about 211 m high; each triangle holds
                // the mean of its corners, so the line lies within 15 m of that.
                Point ground = Pixel(box, 424490 + 100, 211);
                Assert.True(Dark(page, new Rectangle(ground.X - 3, ground.Y - 57, 6, 114)) > 10);
            }

            // Square cells, closed rings of five vertices, give every sample inside them its
            // elevation; a single sample left in a cell draws no line.
            var start = box.props.StartArea;
            string squares = Cells("squares.shp", Enumerable.Range(0, 16).Select(i => new RectangleF(424400 + i % 4 * 150, 4243900 + i / 4 * 150, 150, 150)));
            Apply(box, p => p.txt_ContourSavePath.Text = squares);
            Assert.True(box.props.Contour.points.Count > 20);
            Assert.All(box.props.Contour.points, point => Assert.Equal(-230, point.Z));
            Apply(box, p => p.txt_ContourSavePath.Text = Cells("one.shp", new[] { new RectangleF(start.X2 - 1, start.Y2 - 1, 2, 2) }));
            Assert.Single(box.props.Contour.points);
            box.Paint();
        }

        /// <summary>A polygon shapefile of the given cells, each 230 m high.</summary>
        static string Cells(string name, System.Collections.Generic.IEnumerable<RectangleF> cells)
        {
            string path = TempFile(name);
            using (var file = new ArcShapeFile.ShapeFile())
            {
                file.Open(path, ArcShapeFile.eShapeType.Polygon);
                file.Fields.Add("Elevation", ArcShapeFile.eFieldType.Double);
                file.WriteFieldDefs();
                foreach (RectangleF cell in cells)
                {
                    foreach (PointF corner in new[] { cell.Location, new PointF(cell.Left, cell.Bottom), new PointF(cell.Right, cell.Bottom), new PointF(cell.Right, cell.Top) })
                        file.Vertices.Add(corner.X, corner.Y);
                    file.Fields["Elevation"].Value = 230.0;
                    file.WriteShape();
                }
            }
            return path;
        }

        [Fact]
        public void ShapefileImportListsItsTable()
        {
            string points = GroundPoints();
            var box = NewSection();
            Answer(() => Click(new SectionFileToolbar { SectionControl = box }, "btnImport"), FileName(points));
            Assert.Equal("ground.shp", box.DataList.Single().TableName);
            Assert.Equal(25, box.DataList.Single().DataSource.Rows.Count);
            Apply(box, p => Assert.Equal(new object[] { "ground.shp" }, p.cmbDrillHoleTable.Items.Cast<object>()));
        }

        [Fact]
        public void DrawnPolygonsSaveAsPolygonZAndReadBack()
        {
            var box = NewSection();
            var drawing = new SectionDrawingToolbar { SectionControl = box };
            DrawingTests.Polygon(box, drawing, new Point(100, 100), new Point(200, 100), new Point(150, 200));
            // A rectangle starts and ends at one easting and northing, with another elevation.
            DrawingTests.Polygon(box, drawing, new Point(300, 100), new Point(400, 100), new Point(400, 200), new Point(300, 200));
            string path = TempFile("drawn.shp");
            Answer(() => Click(drawing, "btnDrawSave"), FileName(path));
            DataTable vertices = CompositionRoot.Resolve<IShapeFileExport>().ReadFromShapeFilePoint(path);
            var polygons = vertices.Rows.Cast<DataRow>().GroupBy(r => r["TextField"]).ToList();
            Assert.Equal(new object[] { "1", "2" }, polygons.Select(p => p.Key));
            // Each ring is closed when written, the rectangle's with its fourth edge.
            Assert.Equal(new[] { 4, 5 }, polygons.Select(p => p.Count()));
            var second = box.props.DrawObjects[1].Points;
            // A shapefile keeps its outer rings clockwise, so the order may be turned.
            Assert.Equal(second.Select(m => (double)m._coordinate.X).OrderBy(x => x), polygons[1].Skip(1).Select(r => (double)r["XCoordinate"]).OrderBy(x => x));
        }
    }
}
