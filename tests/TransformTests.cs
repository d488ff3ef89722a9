/*
 * Exercises the coordinate transformation in both directions, output naming, grid loading and
 * sorting, and extrapolation beyond the grid. Transform writes lines to a temporary file, runs
 * Worker.TransformFile with the built-in InterpolationGrid and reads the result back.
 * UnderASlovakCulture wraps work so that number parsing and writing are checked where ',' is the
 * local decimal mark.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace CyroTo
{
    public class TransformTests
    {
        // Transforms lines as FirstWindow.Compute does and returns the output file's lines and
        // the reported line numbers.
        static string[] Transform(string[] lines, bool isSTK03, out List<int> errors)
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string input = Path.Combine(folder, "body.vgi");
            File.WriteAllLines(input, lines);
            // A true isSTK03 names the output with _JTSK and a false one with _JTSK03.
            string output = folder + Helpers.getOutputPath(Helpers.fileName(input), isSTK03 ? "_JTSK" : "_JTSK03");
            errors = new Worker(new InterpolationGrid()).TransformFile(input, output, isSTK03);
            return File.ReadAllLines(output);
        }

        [Fact]
        public void TransformsAFileAndBack()
        {
            string[] input = {
                "&V 1 2 3.5",
                "15 1277300.00 576200.00 1",
                "16  576200.00  1277300.00",
                "17 1279000.00 575000.00" };
            string[] output = Transform(input, true, out List<int> errors);

            // DIFF at (1277300, 576200) from the nodes of cell [1277000, 1278000] x [576000, 577000]:
            // X 0.56*0.14 + 0.24*0.10 + 0.14*0.24 + 0.06*0.20 = 0.148,
            // Y 0.56*-0.06 + 0.24*-0.05 + 0.14*-0.16 + 0.06*-0.12 = -0.0752.
            Assert.Equal(new[] {
                "&V 1 2 3.5",
                "15 1277300.15 576199.92 1",
                "16  576199.92  1277300.15",
                "17 1279000.00 575000.00" }, output);
            // Numbers are 1-based and count the header line: the fourth line, point 17, is
            // reported and written unchanged.
            Assert.Equal(new List<int> { 4 }, errors);

            // In the reverse direction the two-decimal rounding brings the original lines back
            // exactly, and the same line is reported.
            string[] back = Transform(output, false, out errors);
            Assert.Equal(input, back);
            Assert.Equal(new List<int> { 4 }, errors);
        }

        [Fact]
        public void CellsWithMissingCornersAndPointsOutsideTheGrid()
        {
            string[] output = Transform(new[] {
                // Two corners (1279000, 577000) and (1279000, 578000): 0.7*0.12 + 0.3*0.15 = 0.129.
                "1279400.00 577300.00",
                // One corner (1279000, 578000) takes its DIFF as it is.
                "1279500.00 578500.00",
                // No corner: the nearest node, (1279000, 578000).
                "1290000.50 590000.50" }, true, out List<int> errors);

            // Point 3 takes the DIFF (0.15, -0.10) seen at point 2, so 1290000.50 + 0.15 =
            // 1290000.65. Lines without a point number are accepted, and none of these
            // partial-cell or outside points is reported.
            Assert.Equal(new[] {
                "1279400.13 577299.91",
                "1279500.15 578499.90",
                "1290000.65 590000.40" }, output);
            Assert.Empty(errors);
        }

        [Fact]
        public void OutputFileNames()
        {
            // The suffix goes before the last extension only, so a.b.vgi becomes a.b_JTSK.vgi, and
            // with no extension it is appended. folderPath keeps the trailing separator for both
            // '/' and '\' paths.
            Assert.Equal("/data/a.b_JTSK.vgi", Helpers.folderPath("/data/a.b.vgi") + Helpers.getOutputPath(Helpers.fileName("/data/a.b.vgi"), "_JTSK"));
            Assert.Equal(@"C:\data\body_JTSK03", Helpers.folderPath(@"C:\data\body") + Helpers.getOutputPath(Helpers.fileName(@"C:\data\body"), "_JTSK03"));
        }

        // Runs action with sk-SK, which writes ',' decimals, as the current culture.
        static void UnderASlovakCulture(System.Action action)
        {
            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("sk-SK");
            try
            {
                action();
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave sk-SK on the
                // thread for later tests.
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void GridLoadsUnderASlovakCulture()
        {
            UnderASlovakCulture(() =>
            {
                InterpolationGrid ig = new InterpolationGrid();
                Assert.Equal(16, ig.IG.Count);
                Assert.Equal(new Coord(0.24M, -0.16M), ig.FindCoord(new Coord(1277000, 577000)).DIFF);
            });
        }

        [Fact]
        public void SortsAGridFileUnderASlovakCulture()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string input = Path.Combine(folder, "grid4.txt"), output = Path.Combine(folder, "grid.txt");
            File.WriteAllLines(input, new[] {
                "1277000.00 576000.00 1277000.14 575999.94",
                "1279000.00 575000.00 1279000.00 575000.00",
                "1278000.00 577000.00 1278000.20 576999.88",
                "1279000.00 576000.00 1279000.00 576000.00" });
            // Each output row appends DIFF as target minus source, so 1278000.20 - 1278000.00 =
            // 0.20 and 576999.88 - 577000.00 = -0.12, written with '.' despite the culture. Rows
            // go by X descending, then Y descending.
            UnderASlovakCulture(() => new SortInterpolationGrid(input, output));

            // Descending, as InterpolationGrid.FindCoord reads it.
            Assert.Equal(new[] {
                "1279000.00 576000.00 1279000.00 576000.00 0.00 0.00",
                "1279000.00 575000.00 1279000.00 575000.00 0.00 0.00",
                "1278000.00 577000.00 1278000.20 576999.88 0.20 -0.12",
                "1277000.00 576000.00 1277000.14 575999.94 0.14 -0.06" }, File.ReadAllLines(output));
            Assert.Equal(new Coord(0.20M, -0.12M), new InterpolationGrid(output).FindCoord(new Coord(1278000, 577000)).DIFF);
        }

        [Fact]
        public void ExtrapolatesThroughBothNodesFound()
        {
            // Each extrapolated component steps one grid spacing past the nearer node along the
            // line through both nodes: 0.00 + (0.00 - 0.10) = -0.10 and -0.20 + (-0.20 + 0.16) =
            // -0.24.
            InterpolationGrid ig = new InterpolationGrid();
            // Along X through (1279000, 576000) DIFF 0.00 and (1278000, 576000) DIFF 0.10; Y from the nearer node.
            Assert.Equal(new Coord(-0.10M, 0.00M), ig.ExtrapolationDifferent(new Coord(1280000, 576000)));
            // Along Y through (1277000, 578000) DIFF -0.20 and (1277000, 577000) DIFF -0.16; X from the nearer node.
            Assert.Equal(new Coord(0.22M, -0.24M), ig.ExtrapolationDifferent(new Coord(1277000, 579000)));
        }
    }
}
