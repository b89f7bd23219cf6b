using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace RBFMorphing
{
    /// <summary>
    ///     Nodes read from a CSV file, one node "x, y, z" a line.
    /// </summary>
    public class ImportedNodes : AbstractClass
    {
        public ImportedNodes() : base(EnumMorphMethod.ImportedFile)
        {
        }

        /// <summary>
        ///     Throws on a line that is not three numbers, and then adds no node.
        /// </summary>
        public void LoadCsvFile(string fileName)
        {
            var nodes = new List<double[]>();
            string[] lines = File.ReadAllLines(fileName);
            for (int i = 0; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                    continue;
                string[] fields = lines[i].Split(',');
                var node = new double[3];
                bool valid = fields.Length == 3;
                for (int j = 0; valid && j < 3; j++)
                    valid = double.TryParse(fields[j], NumberStyles.Float, CultureInfo.InvariantCulture, out node[j]);
                if (!valid)
                    throw new FormatException(string.Format("{0} 第{1}行不是三个数: {2}", fileName, i + 1, lines[i]));
                nodes.Add(node);
            }

            Nodes.AddRange(nodes);
        }
    }
}
