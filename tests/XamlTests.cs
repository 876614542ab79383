using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace И2_3.Tests
{
    /// <summary>
    /// WPF can't load here, so the views are read as XML: what the code-behind relies on is checked
    /// in the markup that the build compiles.
    /// </summary>
    public class XamlTests
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        // The "nothing picked" colour of br1 that Refresh sets and the MouseLeave handlers compare.
        private static readonly int NothingPicked = Color.FromArgb(29, 29, 27).ToArgb();

        private static XDocument Load(string file) =>
            XDocument.Load(Path.Combine(AppContext.BaseDirectory, "xaml", file));

        private static XElement Named(XDocument doc, string name) =>
            doc.Descendants().Single(e => (string)e.Attribute(X + "Name") == name);

        private static int Argb(XElement e, string attribute) =>
            ColorTranslator.FromHtml((string)e.Attribute(attribute)).ToArgb();

        [Fact]
        public void WindowOpensTheCoverThatItsKeyHandlerLeaves()
        {
            var frame = Named(Load("Window.xaml"), "MainFrame");
            var page = Load((string)frame.Attribute("Source")).Root;
            // Window1.Window_KeyDown leaves the page only while its name is "Popup1".
            Assert.Equal("Popup1", (string)page.Attribute(X + "Name"));
            // Window_MouseMove places the brush by window coordinates, so no navigation bar may
            // push the page down.
            Assert.Equal("Hidden", (string)frame.Attribute("NavigationUIVisibility"));
        }

        [Fact]
        public void PaletteButtonsCarryAPickableColour()
        {
            var buttons = Named(Load("MainWindow.xaml"), "Group_4").Elements().ToList();
            Assert.Equal(12, buttons.Count);
            // Path_MouseDown ignores black, CheckPaint counts white as unpainted and #1D1D1B is
            // the "nothing picked" marker, so none of them may be a palette colour.
            var reserved = new[] { Color.Black.ToArgb(), Color.White.ToArgb(), NothingPicked };
            Assert.All(buttons, b => Assert.DoesNotContain(Argb(b, "Foreground"), reserved));
        }

        [Fact]
        public void PictureHoldsOnlyWhiteOrBlackPaths()
        {
            var areas = Named(Load("MainWindow.xaml"), "Layer_1").Elements().ToList();
            // CheckPaint compares the count of painted Paths with all children of Layer_1.
            Assert.All(areas, a => Assert.Equal("Path", a.Name.LocalName));
            Assert.All(areas, a => Assert.Contains(Argb(a, "Fill"), new[] { Color.White.ToArgb(), Color.Black.ToArgb() }));
            Assert.Contains(areas, a => Argb(a, "Fill") == Color.White.ToArgb());
        }

        [Fact]
        public void BrushTipStartsOnTheNothingPickedColour()
        {
            var tip = Named(Load("MainWindow.xaml"), "br1");
            Assert.Equal(NothingPicked, Argb(tip, "Fill"));
        }
    }
}
