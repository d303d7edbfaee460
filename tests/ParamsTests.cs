/*
 * Checks that Options values reach the section's props and its drawing, and that a saved section
 * file reopens correctly. When reopened, answering No keeps the drawn objects and answering Yes
 * brings back the settings with no objects. A file naming a type no saved section holds is
 * refused. Apply from FurnitureTests feeds the Options dialog, Paper from PageTests answers page
 * setup, and DrawingTests.Polygon adds an object to be saved.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharpCrossSection.Options;
using Xunit;
using static SharpCrossSection.Tests.FurnitureTests;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class ParamsTests
    {
        [Fact]
        public void ApplyRedrawsWithNewElevationsIntervalsWidthAndFonts()
        {
            var box = NewSection();
            box.printDocument1.DefaultPageSettings.Landscape = true;
            var font = new Font("DejaVu Sans", 9, GraphicsUnit.Pixel);
            Apply(box, p =>
            {
                // Every tab is shown once before the fields are set, so values on any tab are
                // taken.
                foreach (TabPage tab in All(p).OfType<TabControl>().First().TabPages)
                    Tab(p, tab.Name);
                p.txtElevation.Text = "380";
                p.txtBottom.Text = "0";
                p.txt_HorizontalInterval.Text = "20";
                p.txt_VerticalInterval.Text = "25";
                p.txtWidth.Text = "75";
                // The font is set on the button, and props.GridLabel must end up holding that same
                // instance.
                p.btn_GridFont.Font = font;
            });
            Assert.Equal(380, box.props.MaxElevation);
            Assert.Equal(0, box.props.MinElevation);
            Assert.Equal(20, box.props.HorizontalInterval);
            Assert.Equal(25, box.props.VerticalInterval);
            Assert.Equal(75, box.props.Width);
            Assert.Same(font, box.props.GridLabel);
            using (Bitmap page = box.Paint())
            {
                // Grid lines every 20 m down from 380 m: 360 m is a line, 370 m is not.
                Point line = Pixel(box, 424490 + 50, 360), between = Pixel(box, 424490 + 50, 370);
                // This counts the columns where any of the three rows around y has red below 240.
                int Ink(int y) => Enumerable.Range(0, page.Width).Count(x => Enumerable.Range(y - 1, 3).Any(row => page.GetPixel(x, row).R < 240));
                // The 360 m row must hold at least 200 more inked columns than the 370 m row.
                Assert.True(Ink(line.Y) > Ink(between.Y) + 200);
            }
        }

        [Fact]
        public void SavedParamsOpenAsWholeSectionOrSchema()
        {
            var box = NewSection(false);
            var files = new SectionFileToolbar { SectionControl = box };
            // The A4 landscape choice must travel with the saved file.
            Answer(() => Click(files, "pageSetup"), PageTests.Paper("A4", true));
            DrawingTests.Polygon(box, new SectionDrawingToolbar { SectionControl = box }, new Point(100, 100), new Point(300, 100), new Point(200, 250));
            // Scale and viewport are changed before saving, so reopening shows that both are
            // stored.
            box.UnitScale = 2000;
            box.viewport.Offset(30, -20);
            var view = box.viewport;
            Apply(box, p => p.txtElevation.Text = "320");
            string path = TempFile("section.sff");
            Answer(() => Click(files, "btnSave"), FileName(path));

            var other = NewSection(false);
            var otherFiles = new SectionFileToolbar { SectionControl = other };
            // The dialogs are the file name, then a question answered No.
            Answer(() => Click(otherFiles, "btnOpen"), FileName(path), Press("No"));
            Assert.Equal(2000, other.UnitScale);
            Assert.Equal(view, other.viewport);
            Assert.Equal(320, other.props.MaxElevation);
            Assert.Equal("A4", other.printDocument1.DefaultPageSettings.PaperSize.PaperName);
            Assert.True(other.printDocument1.DefaultPageSettings.Landscape);
            // The last object's real coordinates must match point for point, in order.
            Assert.Equal(box.props.DrawObjects.Last().Points.Select(m => m._realcoordinate), other.props.DrawObjects.Last().Points.Select(m => m._realcoordinate));
            // Painting must still work after the file is loaded.
            other.Paint();

            Answer(() => Click(otherFiles, "btnOpen"), FileName(path), Press("Yes"));
            // Answering Yes opens the file with no drawn objects but with its saved settings.
            Assert.Empty(other.props.DrawObjects);
            Assert.Equal(320, other.props.MaxElevation);

            // A file naming a type that no saved section holds is refused with a message, and the
            // section keeps its settings.
            string foreign = TempFile("foreign.sff");
            // A text replacement swaps the serialized generic List type name for a Collection type
            // name.
            System.IO.File.WriteAllText(foreign, System.IO.File.ReadAllText(path).Replace("Generic.List`1[[SharpCrossSection.Models._3D", "ObjectModel.Collection`1[[SharpCrossSection.Models._3D"));
            var kept = other.props;
            // The file name is given, the question is answered No, and the error message is closed
            // with OK.
            Answer(() => Click(otherFiles, "btnOpen"), FileName(foreign), Press("No"), Press("OK"));
            // The same props instance is still in place, so nothing from the refused file was
            // loaded.
            Assert.Same(kept, other.props);
        }
    }
}
