/*
 * Drives page setup, screenshot and printing from the section's file toolbar, answering each
 * dialog that these open. Paper is the answer for the page setup dialog: it picks a paper by the
 * combo box named combobox_size, ticks the landscape or portrait radio button, and presses OK.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SharpCrossSection.Tests.Harness;

namespace SharpCrossSection.Tests
{
    public class PageTests
    {
        /// <summary>Chooses a paper and orientation in the page setup dialog.</summary>
        internal static System.Action<Form> Paper(string name, bool landscape) => dialog =>
        {
            ((ComboBox)All(dialog).First(c => c.Name == "combobox_size")).SelectedItem = name;
            ((RadioButton)All(dialog).First(c => c.Name == (landscape ? "radio_landscape" : "radio_portrait"))).Checked = true;
            Button(dialog, "OK").PerformClick();
        };

        [Fact]
        public void PageSetupChangesPaperAndTheSectionFollows()
        {
            // NewSection(false) keeps the default paper, so the change to A3 can be seen.
            var box = NewSection(false);
            var files = new SectionFileToolbar { SectionControl = box };
            Answer(() => Click(files, "pageSetup"), Paper("A3", true));
            Assert.Equal("A3", box.props.PaperSize.PaperName);
            Assert.True(box.props.LandScape);
            using (Bitmap page = box.Paint())
            {
                // The frame now reaches across the whole box; the 50 x 50 default page ended at 48.
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(800, 1).ToArgb());
                // The frame's left edge must now reach down to y = 500 at x = 1.
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(1, 500).ToArgb());
            }
        }

        [Fact]
        public void ScreenshotWritesThePageAsABitmap()
        {
            var box = NewSection();
            // TempFile removes any earlier file, so the bitmap read below comes from this run.
            string path = TempFile("section.bmp");
            Answer(() => Click(new SectionFileToolbar { SectionControl = box }, "btnScreenshot"), FileName(path));
            using (var image = new Bitmap(path))
            {
                // A4 portrait, 210 x 297 mm, at 96 dpi.
                Assert.InRange(image.Width, 792, 794);
                // 297 mm at 96 dpi is about 1122.5 pixels, and 210 mm is about 793.7, hence the
                // ranges.
                Assert.InRange(image.Height, 1122, 1123);
                // Row 1 is the page frame's top edge.
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(400, 1).ToArgb());
            }
        }

        [Fact]
        public void PrintSendsThePageToThePdfPrinter()
        {
            // The PDF printer writes into the PDF folder of the user who prints.
            string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(folder);
            // Files already in the folder are counted first, so only a new PDF raises the count.
            int before = Directory.GetFiles(folder, "*.pdf").Length;
            var box = NewSection();
            box.printDocument1.DefaultPageSettings.Landscape = true;
            box.Paint();
            var files = new SectionFileToolbar { SectionControl = box };
            // The first dialog is answered as page setup, choosing A4 landscape. The second is
            // accepted with OK or Print.
            Answer(() => Item<ToolStripSplitButton>(files, "btnPrint").PerformButtonClick(), Paper("A4", true), Press("OK", "Print"));
            var watch = Stopwatch.StartNew();
            // The loop polls every 500 ms and gives up after 60 seconds.
            while (Directory.GetFiles(folder, "*.pdf").Length == before && watch.Elapsed.TotalSeconds < 60)
                Thread.Sleep(500);
            Assert.True(Directory.GetFiles(folder, "*.pdf").Length > before, "no PDF in " + folder);
        }
    }
}
