/*
 * Tests settings and captions: ConfigManager storage in Helper/section.json, the English captions
 * of the toolbars and the parameters dialog, two-click hole planning with its info dialog and
 * clipboard copy, and the hole legend flag kept across APPLY. Each test calls NewSection first.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SharpCrossSection.Helpers;
using SharpCrossSection.Managers;
using SharpCrossSection.Map;
using SharpCrossSection.Options;
using Xunit;
using static SharpCrossSection.Tests.FurnitureTests;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ConfigSetThenGetKeepsTheValueInTheSettingsFile()
        {
            NewSection();
            var config = new ConfigManager();
            Assert.Equal("Elevation", config.get("ElevationColumn"));
            config.set("LastWorkbook", "holes.xlsx");
            // A second ConfigManager reads the value back, so set must store it beyond the first
            // instance.
            Assert.Equal("holes.xlsx", new ConfigManager().get("LastWorkbook"));
            // The JSON file is read directly to show that the new key is written and the existing
            // ElevationColumn key is kept.
            var file = JObject.Parse(File.ReadAllText(Path.Combine(Application.StartupPath, "Helper/section.json")));
            Assert.Equal("holes.xlsx", (string)file["LastWorkbook"]);
            Assert.Equal("Elevation", (string)file["ElevationColumn"]);
        }

        [Fact]
        public void EveryCaptionIsEnglish()
        {
            NewSection();
            Assert.Contains("English", i18n.All());
            Assert.Equal("To Left", Item<ToolStripItem>(new SectionMovingToolbar(), "btnLeft").ToolTipText);
            Assert.Equal("Layers", Item<ToolStripItem>(new SectionInfoToolbar(), "btnLayer").ToolTipText);
            Assert.Equal("Create Polygon", Item<ToolStripItem>(new SectionDrawingToolbar(), "btnDrawPolygon").Text);
            Assert.Equal("Refresh Plan View", Item<ToolStripItem>(new SectionMapToolbar(), "btnRefresh").ToolTipText);
            Assert.Equal("Scalebar Location", Item<ToolStripItem>(new SectionContextMenu(), "mnScalebarLocation").Text);
            var dialog = new SectionParams();
            // The captions of the first TabControl are sorted, so the check does not depend on the
            // order of the tabs.
            var tabs = All(dialog).OfType<TabControl>().First().TabPages.Cast<TabPage>().Select(t => t.Text);
            Assert.Equal(new[] { "Contour", "Drawing", "Holes", "Interval", "Legend", "Location", "Titles" }, tabs.OrderBy(t => t));
            Assert.Equal("APPLY", Button(dialog, "APPLY").Text);
        }

        [Fact]
        public void HolePlanningInfoAndCopyShowTheTwoClicks()
        {
            var box = NewSection();
            var info = new SectionInfoToolbar { SectionControl = box };
            Click(info, "btnHolePlanning");
            // The first click sets the start of the plan and the second sets its end, after which
            // the click mode is back to Default.
            box.ClickAt(300, 100);
            box.ClickAt(400, 300);
            var planning = box.props.HolePlanning;
            Assert.Equal(SectionBox.ClickEvent.Default, box.ClickButtonEvent);
            // 100 pixels along and 200 down at 3.78 pixels a metre: atan(2) is 63.4 degrees.
            Assert.Equal(63.4, planning.Dip(), 1);
            string shown = null;
            // Answer clicks Info and handles the dialog it opens, keeping its message text and
            // then pressing OK.
            Answer(() => Click(info, "btnHolePlanningInfo"), dialog => { shown = Field<string>(dialog, "msgbox_text"); Press("OK")(dialog); });
            Assert.Contains("Start" + planning.Location._coordinate, shown);
            Assert.Contains("Finish" + planning.LocationEnd._coordinate, shown);
            Assert.Contains(planning.Location._z + " / " + planning.LocationEnd._z, shown);
            Click(info, "btnHolePlanningCopy");
            // Copy puts exactly the text that Info showed onto the clipboard.
            Assert.Equal(shown, Clipboard.GetText());

            // A new plan has no end until its second click, so Info shows nothing.
            Click(info, "btnHolePlanning");
            box.ClickAt(200, 150);
            Assert.Null(planning.LocationEnd);
            Answer(() => Click(info, "btnHolePlanningInfo"));
        }

        [Fact]
        public void HoleLegendKeepsItsValueAcrossApply()
        {
            var box = NewSection();
            // The hole legend is turned on while the general legend is turned off, showing that
            // the two flags are set separately.
            Apply(box, p => { p.chck_HoleLegend.Checked = true; p.chck_LegendVisible.Checked = false; });
            Assert.True(box.props.Hole.Legend);
            Assert.False(box.props.Legend.Visible);
            // When the dialog reopens, its box must show the stored flag, and applying again must
            // leave the flag on.
            Apply(box, p => Assert.True(p.chck_HoleLegend.Checked));
            Assert.True(box.props.Hole.Legend);
        }
    }
}
