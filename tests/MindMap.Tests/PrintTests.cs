/*
 * Prints the main window's map through its private pd_PrintPage handler into a
 * PreviewPrintController, which renders each page as an in-memory image instead of sending it to a
 * printer. It then checks that exactly one page came out and that the map's colour appears on it.
 */
using System.Drawing;
using System.Drawing.Printing;
using Xunit;

namespace 心智图1._0.Tests
{
    public class PrintTests
    {
        [Fact]
        public void PrintPageDrawsTheCurrentMapOnAPage()
        {
            using (Window w = new Window())
            {
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += (s, e) => w.Call("pd_PrintPage", s, e);
                pd.DefaultPageSettings.Landscape = true;
                PreviewPrintController preview = new PreviewPrintController();
                pd.PrintController = preview;
                pd.Print();
                PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
                Assert.Single(pages);
                // The centre topic's picture is the only colour on the page: find it near the middle.
                Bitmap page = new Bitmap(pages[0].Image);
                bool drawn = false;
                // Steps by 2 pixels over the middle half of the page in each direction and stops
                // at the first match. For example, on an 1100-pixel-wide page x runs from 275 up
                // to 823.
                for (int x = page.Width / 4; x < page.Width * 3 / 4 && !drawn; x += 2)
                    for (int y = page.Height / 4; y < page.Height * 3 / 4 && !drawn; y += 2)
                    {
                        Color c = page.GetPixel(x, y);
                        // Only bluish pixels match: white fails the red test and black fails the
                        // blue test.
                        drawn = c.B > 150 && c.R < 150;
                    }
                Assert.True(drawn);
            }
        }
    }
}
