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
                    "6 100 200" });
                File.WriteAllLines("b.vgi", new[] {
                    "1 576200.01 1277300.00",
                    "2 576200.00 1277300.02",
                    "3 576200.05 1277300.00",
                    "4 576200.003 1277300.00",
                    "5 576200.00",
                    "6 101 200" });

                CompareVGIs compare = new CompareVGIs("a.vgi", "b.vgi");

                Assert.Equal(4, compare.SAME);
                Assert.Equal(4, compare.DIFFERENT);
                Assert.Equal(0.05M, compare.MAXIMUMDIFF);
                Assert.Equal(0.02075M, compare.AVG_DERIVATION);
                Assert.Equal(new List<int> { 2, 1, 1 }, compare.VALUES);
                Assert.Equal(new[] { "2" }, File.ReadAllLines("2cmOdchylky.txt"));
                Assert.Equal(new[] { "3" }, File.ReadAllLines("ViacCmOdchylky.txt"));
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
            }
        }
    }
}
