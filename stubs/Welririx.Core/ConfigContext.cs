// Stand-in for the Welririx.Core configuration framework: the settings sections behind ServerApplication.ConfigContext.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Welririx.Core.ConfigurationNew.Derived.RateTable;
using Welririx.Core.ConfigurationNew.Derived.UnitsOfMeasure;

namespace Welririx.Core
{
    /// <summary>
    /// Reads settings section NAME from NAME.xml in the folder named by environment variable WELRIRIX_CONFIG,
    /// else in config/ under AppContext.BaseDirectory. The file is read on each call; it is parsed again only when its text
    /// has changed, so a test can switch settings by rewriting the file (or pointing WELRIRIX_CONFIG elsewhere).
    /// </summary>
    public class ConfigContext
    {
        private readonly Dictionary<string, Tuple<string, object>> _cache = new Dictionary<string, Tuple<string, object>>(StringComparer.Ordinal);

        /// <summary>"RateTable" gives a RateTableConfig, "UnitsOfMeasure" a UnitsOfMeasureConfig.</summary>
        public object GetConfig(string name)
        {
            if (!string.Equals(name, "RateTable", StringComparison.Ordinal)
                && !string.Equals(name, "UnitsOfMeasure", StringComparison.Ordinal))
            {
                throw new ArgumentException("Unknown settings section '" + name + "'.", "name");
            }

            string folder = Environment.GetEnvironmentVariable("WELRIRIX_CONFIG");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(AppContext.BaseDirectory, "config");
            }
            string path = Path.GetFullPath(Path.Combine(folder, name + ".xml"));
            string text = File.ReadAllText(path);

            lock (_cache)
            {
                Tuple<string, object> entry;
                if (_cache.TryGetValue(path, out entry) && entry.Item1 == text)
                {
                    return entry.Item2;
                }

                XElement root = XDocument.Parse(text).Root;
                object config;
                if (string.Equals(name, "RateTable", StringComparison.Ordinal))
                {
                    config = new RateTableConfig(root);
                }
                else
                {
                    config = new UnitsOfMeasureConfig(root);
                }
                _cache[path] = Tuple.Create(text, config);
                return config;
            }
        }
    }
}
