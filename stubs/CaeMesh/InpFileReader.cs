// Stand-in for the outside library CaeMesh: reads a mesh from a CalculiX/Abaqus input file (.inp),
// only the subset that this program needs: *NODE, *ELEMENT with ELSET=NAME (a part), *NSET, *ELSET
// and *SURFACE with TYPE=NODE. Other keywords and their data lines are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CaeMesh
{
    public static class InpFileReader
    {
        public static FeMesh Read(string fileName)
        {
            var mesh = new FeMesh();
            string[] lines = File.ReadAllLines(fileName);
            string keyword = null;
            List<int> labels = null;
            FeSurface surface = null;
            var element = new List<int>();
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("**"))
                    continue;
                try
                {
                    string[] fields = line.Split(',').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();
                    if (line.StartsWith("*"))
                    {
                        keyword = fields[0].ToUpperInvariant();
                        var parameters = fields.Skip(1).Select(f => f.Split('='))
                            .ToDictionary(kv => kv[0].Trim().ToUpperInvariant(), kv => kv.Length > 1 ? kv[1].Trim() : "");
                        labels = null;
                        surface = null;
                        element.Clear();
                        if (keyword == "*ELEMENT" && parameters.TryGetValue("ELSET", out string partName))
                            labels = GetOrAdd(mesh.Parts, partName, n => new BasePart(n)).ElementLabels;
                        else if (keyword == "*NSET")
                            labels = GetOrAdd(mesh.NodeSets, parameters["NSET"], n => new FeNodeSet(n)).Labels;
                        else if (keyword == "*ELSET")
                            labels = GetOrAdd(mesh.ElementSets, parameters["ELSET"], n => new FeElementSet(n)).Labels;
                        else if (keyword == "*SURFACE" && parameters.TryGetValue("TYPE", out string type) &&
                                 type.Equals("NODE", StringComparison.OrdinalIgnoreCase))
                            surface = GetOrAdd(mesh.Surfaces, parameters["NAME"], n => new FeSurface(n));
                        continue;
                    }

                    switch (keyword)
                    {
                        case "*NODE":
                            mesh.Nodes[int.Parse(fields[0])] = fields.Skip(1).Select(f => double.Parse(f, CultureInfo.InvariantCulture))
                                .Concat(new double[3]).Take(3).ToArray();
                            break;
                        case "*ELEMENT":
                            // A data line that ends with a comma goes on in the next line.
                            element.AddRange(fields.Select(int.Parse));
                            if (line.EndsWith(","))
                                break;
                            mesh.Elements[element[0]] = element.Skip(1).ToArray();
                            labels?.Add(element[0]);
                            element.Clear();
                            break;
                        case "*NSET":
                        case "*ELSET":
                            labels.AddRange(fields.Select(int.Parse));
                            break;
                        case "*SURFACE":
                            // A node label or the name of a node set, then an optional area.
                            if (surface == null)
                                break;
                            if (int.TryParse(fields[0], out int label))
                                surface.NodeLabels.Add(label);
                            else
                                surface.NodeLabels.AddRange(mesh.NodeSets[fields[0]].Labels);
                            break;
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is KeyNotFoundException || ex is IndexOutOfRangeException)
                {
                    throw new FormatException(string.Format("{0}, line {1}: {2}", fileName, i + 1, lines[i]), ex);
                }
            }

            return mesh;
        }

        private static T GetOrAdd<T>(Dictionary<string, T> items, string name, Func<string, T> create)
        {
            if (!items.TryGetValue(name, out T item))
                items.Add(name, item = create(name));
            return item;
        }
    }
}
