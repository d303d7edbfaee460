/*
 * Checks map furniture — scale bar, north arrow, title and legend — placed through the section
 * context menu, and checks that values typed into the Options dialog survive a later Apply. Dark
 * and Apply are shared with the other test classes. Dark counts the pixels below half brightness
 * in a rectangle. Apply opens Options from the file toolbar, lets the caller change the dialog,
 * then presses its Apply button.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharpCrossSection.Options;
using Xunit;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class FurnitureTests
    {
        /// <summary>
        /// Right and Bottom are exclusive, so Rectangle(105, 400, 170, 4) reads 170 x 4 = 680
        /// pixels. GetBrightness gives a value from 0 to 1.
        /// </summary>
        internal static int Dark(Bitmap page, Rectangle area)
        {
            int count = 0;
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f) count++;
            return count;
        }

        /// <summary>Opens Options and lets edit change the dialog before APPLY.</summary>
        internal static void Apply(SectionBox box, System.Action<SectionParams> edit)
        {
            var toolbar = new SectionFileToolbar { SectionControl = box };
            Answer(() => Click(toolbar, "btnSectionParams"), dialog =>
            {
                edit((SectionParams)dialog);
                // The button is found by either caption, with any ampersand removed.
                Button(dialog, "APPLY", "Apply").PerformClick();
            });
        }

        [Fact]
        public void ContextMenuPlacesScaleBarNorthArrowTitleAndLegend()
        {
            var box = NewSection();
            box.printDocument1.DefaultPageSettings.Landscape = true;
            Apply(box, p => { p.txt_Caption.Text = "NORTH PIT"; p.txt_TitleAuthor.Text = "Geology"; p.nmb_SectionLine.Value = 2; });
            // The page is painted before any furniture is placed, giving a baseline for the same
            // rectangles.
            var blank = box.Paint();
            var menu = new SectionContextMenu { SectionControl = box };
            // Each menu item is followed by one click, which places that item where the click
            // lands.
            Click(menu, "mnScalebarLocation");
            box.ClickAt(100, 400);
            Click(menu, "mnNorthArrow");
            box.ClickAt(500, 400);
            Click(menu, "mnTitleLocation");
            box.ClickAt(100, 100);
            Click(menu, "mnLegendLocation");
            box.ClickAt(600, 60);
            using (Bitmap page = box.Paint())
            {
                // Two 50 m segments at 1:1000 are about 378 pixels: black, then white.
                Assert.True(Dark(page, new Rectangle(105, 400, 170, 4)) > 500);
                // The window from x = 300 lies on the second, white segment, so it may be at most
                // 20 pixels darker than the baseline.
                Assert.True(Dark(page, new Rectangle(200 + 100, 401, 60, 3)) < Dark(blank, new Rectangle(300, 401, 60, 3)) + 20);
                // The window spans 400..600 across and ends just above y = 400, around the north
                // arrow's click.
                Assert.True(Dark(page, new Rectangle(400, 200, 200, 200)) > Dark(blank, new Rectangle(400, 200, 200, 200)) + 50);
                Assert.True(Dark(page, new Rectangle(100, 100, 150, 40)) > 50);
                // The legend is compared against the baseline, which may already hold dark pixels
                // in that window.
                Assert.True(Dark(page, new Rectangle(600, 60, 120, 30)) > Dark(blank, new Rectangle(600, 60, 120, 30)) + 30);
            }
        }

        [Fact]
        public void FurnitureKeepsItsDialogSettingsAcrossApply()
        {
            var box = NewSection();
            Apply(box, p => { p.txt_ScaleM.Text = "25"; p.txt_NorthArrowSize.Text = "80"; p.txt_LegendCaption.Text = "KEY"; p.chck_LegendBorder.Checked = true; });
            // The values typed in the dialog reach props after the first Apply.
            Assert.Equal(25, box.props.ScaleBar.Meter);
            Assert.Equal(80, box.props.NorthArrow.Size.X);
            Assert.Equal("KEY", box.props.Legend.Title);
            // A second Apply that changes nothing must reload the dialog from props and keep the
            // earlier values.
            Apply(box, p => { });
            Assert.Equal(25, box.props.ScaleBar.Meter);
            Assert.True(box.props.Legend.Border);
            Assert.Equal("KEY", box.props.Legend.Title);
        }
    }
}
