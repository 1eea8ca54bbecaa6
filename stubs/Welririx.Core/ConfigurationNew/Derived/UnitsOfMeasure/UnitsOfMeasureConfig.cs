// Stand-in for the Welririx.Core configuration framework: the "UnitsOfMeasure" settings section (config/UnitsOfMeasure.xml).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml.Linq;
using Welririx.Core.Configuration;

namespace Welririx.Core.ConfigurationNew.Derived.UnitsOfMeasure
{
    /// <summary>Units of measure by kind ("VOLUME", "AREA"; case ignored), each kind keyed by unit name in file order.</summary>
    public class UnitsOfMeasureConfig
    {
        private const string VolumeKind = "VOLUME";
        private const string AreaKind = "AREA";

        private readonly Dictionary<string, OrderedDictionary> _kinds = new Dictionary<string, OrderedDictionary>(StringComparer.OrdinalIgnoreCase);

        internal UnitsOfMeasureConfig(XElement root)
        {
            foreach (XElement units in root.Elements("Units"))
            {
                string kind = (string)units.Attribute("Kind");
                OrderedDictionary byName;
                if (!_kinds.TryGetValue(kind, out byName))
                {
                    byName = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
                    _kinds.Add(kind, byName);
                }
                foreach (XElement unit in units.Elements("Unit"))
                {
                    string name = ((string)unit.Attribute("Name")).Trim();
                    double factor = double.Parse((string)unit.Attribute("Factor"), NumberStyles.Float, CultureInfo.InvariantCulture);
                    byName[name] = new UnitOfMeasure(name, factor);
                }
            }
        }

        public UnitOfMeasure GetVolumeUnit(string name)
        {
            return GetUnit(VolumeKind, name);
        }

        public UnitOfMeasure GetAreaUnit(string name)
        {
            return GetUnit(AreaKind, name);
        }

        /// <summary>Unit name (string) to UnitOfMeasure for one kind, read-only; an unknown kind gives an empty dictionary.</summary>
        public IDictionary GetUnits(string kind)
        {
            OrderedDictionary byName;
            if (kind == null || !_kinds.TryGetValue(kind.Trim(), out byName))
            {
                byName = new OrderedDictionary();
            }
            return byName.AsReadOnly();
        }

        private UnitOfMeasure GetUnit(string kind, string name)
        {
            UnitOfMeasure unit = null;
            OrderedDictionary byName;
            if (name != null && _kinds.TryGetValue(kind, out byName))
            {
                unit = (UnitOfMeasure)byName[name.Trim()];
            }
            if (unit == null)
            {
                throw new KeyNotFoundException("No " + kind + " unit named '" + name + "' in the UnitsOfMeasure settings.");
            }
            return unit;
        }
    }
}
