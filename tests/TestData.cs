using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Forms and Form1.GlobalVar.W are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LogisticRegressionClassifier.Tests
{
    static class TestData
    {
        public static string NewFolder()
        {
            string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";
            Directory.CreateDirectory(Folder);
            return Folder;
        }

        /// <summary>
        /// Writes Nd rows of Dx features and a label, two clearly separated classes taking turns:
        /// NegativeLabel around -3, PositiveLabel around +3.
        /// </summary>
        public static void WriteSeparable(string FileLoc, int Nd, int Dx, double NegativeLabel, double PositiveLabel)
        {
            Random rand = new Random(Nd + Dx);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FileLoc)));
            File.WriteAllLines(FileLoc, Enumerable.Range(0, Nd).Select(nd =>
                string.Join(",", Enumerable.Range(0, Dx).Select(dx => ((nd % 2 == 1 ? 3 : -3) + rand.NextDouble() - 0.5).ToString("R")))
                + "," + (nd % 2 == 1 ? PositiveLabel : NegativeLabel)));
        }

        public static T Find<T>(Control Parent, string Name) where T : Control
        {
            return (T)Parent.Controls.Find(Name, true).Single();
        }
    }
}
