/*
 * Checks node listing of an element set read from a mesh file, and that CSV node import rejects a
 * bad line without keeping earlier rows.
 */
using System;
using System.IO;
using CaeMesh;
using RBFMorphing;
using Xunit;

namespace CPSO.Tests
{
    public class RBFMorphingTests
    {
        [Fact]
        public void ElementSetCountsASharedNodeOnce()
        {
            FeMesh mesh = InpFileReader.Read(MainWindowTests.DataPath("mesh.inp"));
            var both = new ElementSet(mesh, mesh.ElementSets["Both"]);

            Assert.Equal(12, both.Length);
            Assert.Equal(new[] { 2.0, 1.0, 1.0 }, both.Nodes[11]);
        }

        [Fact]
        public void LoadCsvFileThrowsOnALineThatIsNotThreeNumbersAndAddsNothing()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "1, 2, 3\n\n4, 5\n");
            var nodes = new ImportedNodes();

            var ex = Assert.Throws<FormatException>(() => nodes.LoadCsvFile(path));
            Assert.Contains("第3行", ex.Message);
            Assert.Equal(0, nodes.Length);
            File.Delete(path);
        }
    }
}
