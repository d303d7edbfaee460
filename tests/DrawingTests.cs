/*
 * Drives a section box's drawing toolbar with simulated clicks, then checks both the objects kept
 * in the box's props and the pixels that a fresh paint produces. Polygon and Select are shared
 * helpers. Polygon presses the polygon tool, clicks each corner and returns the last entry of
 * DrawObjects. Select presses the select tool and clicks two opposite corners of a rectangle. Each
 * test builds its own section box and toolbar. Option changes go through FurnitureTests.Apply, and
 * any dialog a handler opens is answered through Harness.Answer, which fails the test when the
 * number of dialogs differs from the answers given.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SharpCrossSection.Helpers;
using SharpCrossSection.Layers;
using SharpCrossSection.Objects;
using Xunit;
using static SharpCrossSection.Tests.FurnitureTests;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class DrawingTests
    {
        /// <summary>
        /// No closing click is sent after the last corner. The result is taken as the last entry of
        /// DrawObjects, so this assumes the clicks append exactly one object and nothing after it.
        /// </summary>
        internal static DrawingObject Polygon(TestSectionBox box, SectionDrawingToolbar drawing, params Point[] corners)
        {
            Click(drawing, "btnDrawPolygon");
            foreach (Point corner in corners)
                box.ClickAt(corner.X, corner.Y);
            return box.props.DrawObjects.Last();
        }

        /// <summary>
        /// Right and Bottom are Left + Width and Top + Height. For example, Rectangle(290, 90, 20,
        /// 20) clicks (290, 90) and then (310, 110). The tests pass a small square around a single
        /// vertex.
        /// </summary>
        internal static void Select(TestSectionBox box, SectionDrawingToolbar drawing, Rectangle area)
        {
            Click(drawing, "btnSelectObject");
            box.ClickAt(area.Left, area.Top);
            box.ClickAt(area.Right, area.Bottom);
        }

        [Fact]
        public void PointsLinesAndPolygonsAppearAsClicked()
        {
            var box = NewSection();
            var drawing = new SectionDrawingToolbar { SectionControl = box };
            Click(drawing, "btnDrawPoint");
            box.ClickAt(500, 300);
            Click(drawing, "btnDrawLine");
            box.ClickAt(100, 400);
            box.ClickAt(300, 400);
            Polygon(box, drawing, new Point(100, 100), new Point(300, 100), new Point(200, 250));
            // Type strings come back in creation order: the point, then the line, then the
            // polygon.
            Assert.Equal(new[] { "Point", "Line", "Polygon" }, box.props.DrawObjects.Select(o => o.Type));
            using (Bitmap page = box.Paint())
            {
                // The 20 x 20 window is centred on the point clicked at (500, 300).
                Assert.True(Dark(page, new Rectangle(490, 290, 20, 20)) > 5);
                // This is an 8-pixel band around y = 400, from x = 150 to 250, lying inside the
                // line drawn from x = 100 to 300.
                Assert.True(Dark(page, new Rectangle(150, 396, 100, 8)) > 50);
                // The band covers the polygon's top edge, from (100, 100) to (300, 100).
                Assert.True(Dark(page, new Rectangle(150, 96, 100, 8)) > 50);
            }
        }

        [Fact]
        public void SelectPicksAnObjectThatDeleteBackAndFrontAct()
        {
            var box = NewSection();
            var drawing = new SectionDrawingToolbar { SectionControl = box };
            var first = Polygon(box, drawing, new Point(100, 100), new Point(200, 100), new Point(150, 200));
            var second = Polygon(box, drawing, new Point(300, 100), new Point(400, 100), new Point(350, 200));
            // The rectangle 290..310 by 90..110 holds only the second polygon's first corner,
            // (300, 100).
            Select(box, drawing, new Rectangle(290, 90, 20, 20));
            Assert.Same(second, box.props.ActiveDrawingObject);
            Assert.True(second.Select);
            Assert.False(first.Select);
            // End moves the active object to the head of DrawObjects.
            Click(drawing, "btnObjectEnd");
            Assert.Same(second, box.props.DrawObjects.First());
            // Front moves the active object to the tail of DrawObjects.
            Click(drawing, "btnObjectFront");
            Assert.Same(second, box.props.DrawObjects.Last());
            Click(drawing, "btnDrawDelete");
            // Objects whose Points array is empty are filtered out, so this passes whether Delete
            // removes the entry or leaves it with no points.
            Assert.Equal(new[] { first }, box.props.DrawObjects.Where(o => o.Points.Length > 0));
            Assert.Null(box.props.ActiveDrawingObject);
        }

        [Fact]
        public void PolygonFillOnTheDrawingTabFillsPolygons()
        {
            var box = NewSection();
            Polygon(box, new SectionDrawingToolbar { SectionControl = box }, new Point(100, 100), new Point(300, 100), new Point(200, 300));
            // Apply ticks the option in the Options dialog and presses its Apply button.
            Apply(box, p => p.chck_DrawPolygonFill.Checked = true);
            using (Bitmap page = box.Paint())
                Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(200, 150).ToArgb());
            Apply(box, p => p.chck_DrawPolygonFill.Checked = false);
            using (Bitmap page = box.Paint())
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(200, 150).ToArgb());
        }

        [Fact]
        public void ClipCutsTheFirstPolygonByTheSecond()
        {
            var box = NewSection();
            var drawing = new SectionDrawingToolbar { SectionControl = box };
            // The subject square spans 100..300 on both axes. The clip square spans 200..400
            // across and 50..250 down, so the two overlap in the square's top right quarter.
            var subject = Polygon(box, drawing, new Point(100, 100), new Point(300, 100), new Point(300, 300), new Point(100, 300));
            var clip = Polygon(box, drawing, new Point(200, 50), new Point(400, 50), new Point(400, 250), new Point(200, 250));
            // The clicked points are cloned before clipping, so the comparison below sees the
            // coordinates as they were first set.
            var clicked = subject.Points.Select(m => m.Clone()).ToArray();
            // The selection surrounds (100, 300), the subject's bottom-left corner.
            Select(box, drawing, new Rectangle(90, 290, 20, 20));
            Assert.Same(subject, box.props.ActiveDrawingObject);
            Click(drawing, "btnObjectClip");
            // The first click after Clip opens one dialog, which is answered Yes.
            Answer(() => box.ClickAt(500, 500), Press("Yes"));
            // A selection that holds no polygon asks nothing and leaves the square whole.
            Answer(() => Select(box, drawing, new Rectangle(600, 400, 20, 20)));
            // The square is still whole with its four corners.
            Assert.Equal(4, subject.TransformPoints.Length);
            // The selection surrounds (400, 50), the clip's top-right corner. The dialog it opens
            // is answered Yes, and the clip is applied.
            Answer(() => Select(box, drawing, new Rectangle(390, 40, 20, 20)), Press("Yes"));

            // The square loses its top right quarter: six corners remain, none inside the clip.
            Assert.Equal(6, subject.TransformPoints.Length);
            // Points and TransformPoints must stay the same length after the clip.
            Assert.Equal(6, subject.Points.Length);
            // This is the clip polygon's bounding box in transformed coordinates.
            var clipArea = new RectangleF(clip.TransformPoints.Min(p => p.X), clip.TransformPoints.Min(p => p.Y),
                clip.TransformPoints.Max(p => p.X) - clip.TransformPoints.Min(p => p.X), clip.TransformPoints.Max(p => p.Y) - clip.TransformPoints.Min(p => p.Y));
            // The 1-unit margin keeps the new corners, which lie on the clip's edges, from being
            // counted as inside.
            Assert.DoesNotContain(subject.TransformPoints, p => p.X > clipArea.Left + 1 && p.X < clipArea.Right - 1 && p.Y > clipArea.Top + 1 && p.Y < clipArea.Bottom - 1);
            // After a clip, the click mode returns to Default.
            Assert.Equal(SectionBox.ClickEvent.Default, box.ClickButtonEvent);
            // The three corners left whole keep the map coordinates the mouse gave them, within
            // the clipper's whole metres, and their distance along the section.
            foreach (var corner in clicked.Where(m => m._pixel.X == 100 || m._pixel.Y == 300))
            {
                // Each original corner is matched to the nearest remaining point by the sum of
                // absolute differences in real X and z. The corners checked are (100, 100), (100,
                // 300) and (300, 300), because (300, 100) fell inside the clip.
                var kept = subject.Points.OrderBy(m => System.Math.Abs(m._realcoordinate.X - corner._realcoordinate.X) + System.Math.Abs(m._z - corner._z)).First();
                Assert.InRange(kept._coordinate.X - corner._coordinate.X, -1.5f, 1.5f);
                Assert.InRange(kept._coordinate.Y - corner._coordinate.Y, -1.5f, 1.5f);
                Assert.InRange(kept._realcoordinate.X - corner._realcoordinate.X, -1.5f, 1.5f);
            }
        }

        [Fact]
        public void EditMovesTheFirstVertex()
        {
            var box = NewSection();
            var drawing = new SectionDrawingToolbar { SectionControl = box };
            var polygon = Polygon(box, drawing, new Point(100, 100), new Point(300, 100), new Point(200, 300));
            // The selection surrounds (100, 100), the polygon's vertex 0, so EditablePoint becomes
            // 0.
            Select(box, drawing, new Rectangle(90, 90, 20, 20));
            Assert.Equal(0, polygon.EditablePoint);
            Click(drawing, "btnDrawEdit");
            // With Edit active, the next click moves the chosen vertex to (50, 60).
            box.ClickAt(50, 60);
            Assert.Equal(new PointF(50, 60), polygon.Points[0]._pixel);
            // The edit must refresh TransformPoints as well: each entry holds the point's real X
            // and its _z.Inverse().
            Assert.Equal(polygon.Points[0]._realcoordinate.X, polygon.TransformPoints[0].X);
            Assert.Equal(polygon.Points[0]._z.Inverse(), polygon.TransformPoints[0].Y);

            // A selection that holds no vertex picks nothing, and Edit then leaves the polygon alone.
            Select(box, drawing, new Rectangle(600, 400, 20, 20));
            // -1 is the value for no vertex chosen.
            Assert.Equal(-1, polygon.EditablePoint);
            Click(drawing, "btnDrawEdit");
            box.ClickAt(700, 500);
            // The vertex keeps its earlier pixel.
            Assert.Equal(new PointF(50, 60), polygon.Points[0]._pixel);
        }

        [Fact]
        public void LayersHideRenameColourAndAlignObjects()
        {
            var box = NewSection();
            var drawing = new SectionDrawingToolbar { SectionControl = box };
            Click(drawing, "btnDrawPoint");
            box.ClickAt(500, 300);
            var point = box.props.DrawObjects.Last();
            var polygon = Polygon(box, drawing, new Point(100, 100), new Point(300, 100), new Point(200, 250));
            var info = new SectionInfoToolbar { SectionControl = box };
            System.Action<Form> edit = dialog =>
            {
                // The dialog's rows follow the order of DrawObjects, so row 0 is the point and row
                // 1 is the polygon.
                var rows = ((ObjectLayers)dialog).Layers;
                Assert.Equal(new[] { point.ID.ToString(), polygon.ID.ToString() }, rows.Select(r => r.lbl_ID.Text));
                // Unticking the layer box hides that row's object once the dialog is accepted.
                rows[1].chck_LayerName.Checked = false;
                All(rows[0]).OfType<TextBox>().Single().Text = "Well A";
                rows[0].btn_Color.BackColor = Color.Red;
                rows[0].btn_Align.PerformClick();
                // Field reads the row's private mnAlign menu through reflection, and its
                // RightBottom item is clicked directly.
                Field<ContextMenuStrip>(rows[0], "mnAlign").Items.Cast<ToolStripItem>().First(i => i.Text == "RightBottom").PerformClick();
            };
            // After Cancel, none of the edits may reach the objects.
            Answer(() => Click(info, "btnLayer"), dialog => { edit(dialog); Press("Cancel")(dialog); });
            Assert.True(polygon.Visible);
            Assert.Null(point.Text);

            Answer(() => Click(info, "btnLayer"), dialog => { edit(dialog); Press("OK")(dialog); });
            Assert.False(polygon.Visible);
            Assert.Equal("Well A", point.Text);
            Assert.Equal(Color.Red.ToArgb(), point.Color.ToArgb());
            Assert.Equal(AlignLayer.AlignType.RightBottom, point.Align);
            using (Bitmap page = box.Paint())
            {
                // No dark pixel remains along the hidden polygon's top edge, so a hidden object is
                // not painted at all.
                Assert.True(Dark(page, new Rectangle(150, 96, 100, 8)) == 0);
                // This counts reddish pixels (R > 150, G < 100) in the 80 x 60 window from (480,
                // 280), which covers the point and the area to its right and below.
                var red = Enumerable.Range(480, 80).SelectMany(x => Enumerable.Range(280, 60).Select(y => page.GetPixel(x, y))).Count(c => c.R > 150 && c.G < 100);
                Assert.True(red > 20);
            }
        }

        [Fact]
        public void SymbolFillsAPolygonWithTheChosenLithology()
        {
            var box = NewSection();
            var drawing = new SectionDrawingToolbar { SectionControl = box };
            var polygon = Polygon(box, drawing, new Point(100, 100), new Point(300, 100), new Point(200, 300));
            Apply(box, p => p.chck_DrawPolygonFill.Checked = true);
            // The polygon is selected before the lithology button is pressed, and the chosen
            // symbol name is stored on it.
            Select(box, drawing, new Rectangle(90, 90, 20, 20));
            // StyleFile writes a lithology file holding two background codes, SAND and CLAY.
            string rocks = DataTests.StyleFile("symbols.lff",
                new SharpStyleEditor.Models.LithologyCode { Label = "SAND", Color = Color.Yellow, Type = SharpStyleEditor.Models.BaseCode.IntervalType.GraphicBackground },
                new SharpStyleEditor.Models.LithologyCode { Label = "CLAY", Color = Color.Lime, Type = SharpStyleEditor.Models.BaseCode.IntervalType.GraphicBackground });
            Answer(() => Click(drawing, "btnObjectLithology"), dialog =>
            {
                var symbols = (SharpStyleEditor.GeologyLithology)dialog;
                symbols.LoadFile(rocks);
                // Index 1 selects the second code, CLAY.
                symbols.lstCode.SelectedIndex = 1;
                Press("OK")(dialog);
            });
            Assert.Equal("CLAY", polygon.SymbolName);
            using (Bitmap page = box.Paint())
                Assert.Equal(Color.Lime.ToArgb(), page.GetPixel(200, 150).ToArgb());
        }
    }
}
