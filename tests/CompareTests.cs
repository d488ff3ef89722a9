/*
 * Runs CompareVGIs on two small point files in a fresh temporary folder made the current
 * directory, then checks its counts, deviation figures and the two text files it leaves there.
 * Points 5 and 6 add to neither count, so the ten compared values come from points 1 to 4 and 7.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace CyroTo
{
    public class CompareTests
    {
        [Fact]
        public void ComparesTwoResultFiles()
        {
            // The directory is swapped because the deviation files are read back by bare relative
            // names, and the finally block puts the old one back.
            string before = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            try
            {
                File.WriteAllLines("a.vgi", new[] {
                    "1 576200.00 1277300.00",
                    "2 576200.00 1277300.00",
                    "3 576200.00 1277300.00",
                    "4 576200.000 1277300.00",
                    "5 576200.00 1277300.00",
                    "6 100 200",
                    "7 576200 1277300.00" });
                File.WriteAllLines("b.vgi", new[] {
                    "1 576200.01 1277300.00",
                    "2 576200.00 1277300.02",
                    "3 576200.05 1277300.00",
                    "4 576200.003 1277300.00",
                    "5 576200.00",
                    "6 101 200",
                    "7 576200.03 1277300.00" });

                CompareVGIs compare = new CompareVGIs("a.vgi", "b.vgi");

                // An integer beside a decimal is compared too (line 7).
                Assert.Equal(5, compare.SAME);
                Assert.Equal(5, compare.DIFFERENT);
                Assert.Equal(0.05M, compare.MAXIMUMDIFF);
                // The five differences 0.01, 0.02, 0.05, 0.003 and 0.03 sum to 0.113, and 0.113 /
                // 5 = 0.0226, so only differing values are averaged.
                Assert.Equal(0.0226M, compare.AVG_DEVIATION);
                // Two differences up to 0.01 (0.01, 0.003), one of 0.02 and two above it (0.05,
                // 0.03), which is why point 2 and then points 3 and 7 are listed.
                Assert.Equal(new List<int> { 2, 1, 2 }, compare.VALUES);
                Assert.Equal(new[] { "2" }, File.ReadAllLines("2cmOdchylky.txt"));
                Assert.Equal(new[] { "3", "7" }, File.ReadAllLines("ViacCmOdchylky.txt"));
                // Both files are closed again: nothing holds them open.
                new FileStream("a.vgi", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                new FileStream("b.vgi", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
            }
        }
    }
}
