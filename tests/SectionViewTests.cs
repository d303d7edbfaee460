/*
 * Tests the section control that NewSection builds: painting a landscape page to a bitmap, filling
 * an attached status bar on mouse moves, panning and rescaling through the moving toolbar, and
 * raising SectionLineChange. Each test starts from a fresh control, so no state carries between
 * them.
 */
using System.Drawing;
using System.Linq;
using SharpCrossSection.Map;
using Xunit;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class SectionViewTests
    {
        [Fact]
        public void A4PageShowsFrameGridAndSectionLine()
        {
            var box = NewSection();
            // Landscape is set before Paint, so the bitmap has the landscape page size used by the
            // frame checks below.
            box.printDocument1.DefaultPageSettings.Landscape = true;
            using (Bitmap page = box.Paint())
            {
                // The landscape A4 frame is 1169 hundredths of an inch wide: 1122 pixels at 96 dpi.
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(400, 1).ToArgb());
                // The pixel at x = 1 sits on the left edge of the frame, just as (400, 1) sits on
                // its top edge.
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(1, 400).ToArgb());
                // Every pixel is read into one list so that the two colour searches below can scan
                // the whole page.
                var colors = Enumerable.Range(0, page.Height).SelectMany(y => Enumerable.Range(0, page.Width).Select(x => page.GetPixel(x, y))).ToList();
                // At least one strongly green pixel and one mid grey pixel (equal channels between
                // 101 and 199) must appear somewhere on the page.
                Assert.Contains(colors, c => c.G > 100 && c.R < 50 && c.B < 50);
                Assert.Contains(colors, c => c.R == c.G && c.G == c.B && c.R > 100 && c.R < 200);
            }
        }

        [Fact]
        public void MouseMoveFillsTheStatusBar()
        {
            var box = NewSection();
            box.SectionStatusBar = new SectionStatusBar();
            box.MoveTo(300, 200);
            Assert.Equal("Pixel: {X=300,Y=200}", box.SectionStatusBar.pixelCoordinateLabel.Text);
            Assert.StartsWith("Projected: ", box.SectionStatusBar.projectedCoordinateTranslated.Text);
            Assert.Contains("Scale :::", box.SectionStatusBar.scaleRatioLabel.Text);
            // The projected text is kept so that a move to another pixel can be shown to change
            // it, proving it follows the pointer.
            string before = box.SectionStatusBar.projectedCoordinateTranslated.Text;
            box.MoveTo(500, 300);
            Assert.NotEqual(before, box.SectionStatusBar.projectedCoordinateTranslated.Text);
        }

        [Fact]
        public void MovingToolbarPansByTheStepAndSetsTheScale()
        {
            var box = NewSection();
            var toolbar = new SectionMovingToolbar { SectionControl = box };
            float scale = 0;
            // The handler keeps the last scale raised, so it can be compared with UnitScale after
            // the list selection.
            box.ScaleChange += (sender, e) => scale = e;
            // A step of 0.5 is half the viewport, so btnRight adds half the width to X and btnTop
            // takes half the height from Y.
            Item<System.Windows.Forms.ToolStripTextBox>(toolbar, "txt_ArrowStep").Text = "0.5";
            var before = box.viewport;
            Click(toolbar, "btnRight");
            Assert.Equal(before.X + before.Width * 0.5f, box.viewport.X, 1);
            Click(toolbar, "btnTop");
            Assert.Equal(before.Y - before.Height * 0.5f, box.viewport.Y, 1);
            // Where a dot groups thousands, the step's dot still marks its decimals.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // The text is set while de-DE is current, and the culture is restored before the
            // click, so "0.25" must already have been read as a quarter and not as 25.
            try { Item<System.Windows.Forms.ToolStripTextBox>(toolbar, "txt_ArrowStep").Text = "0.25"; }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            before = box.viewport;
            Click(toolbar, "btnLeft");
            Assert.Equal(before.X - before.Width * 0.25f, box.viewport.X, 1);
            var list = Item<System.Windows.Forms.ToolStripComboBox>(toolbar, "cmbScaleList");
            // Choosing the last scale must set UnitScale to that item's number and raise
            // ScaleChange with the same value.
            list.SelectedIndex = list.Items.Count - 1;
            Assert.Equal(float.Parse(list.Items[list.Items.Count - 1].ToString()), box.UnitScale);
            Assert.Equal(box.UnitScale, scale);
        }

        [Fact]
        public void SectionLineChangeIsRaisedOnlyForANewLine()
        {
            var box = NewSection();
            int raised = 0;
            box.SectionLineChange += (sender, e) => raised++;
            // Assigning the line it already has must raise no event.
            box.SectionLine = box.SectionLine;
            Assert.Equal(0, raised);
            // Equal top and bottom give a line of zero height, running 500 m east along northing
            // 4244000.
            box.SectionLine = RectangleF.FromLTRB(424000, 4244000, 424500, 4244000);
            Assert.Equal(1, raised);
            // The new section runs east, so its azimuth is 0 and it starts at the western end.
            Assert.Equal(0, box.props.Azimuth);
            Assert.Equal(424000, box.props.StartArea.X1);
        }
    }
}
