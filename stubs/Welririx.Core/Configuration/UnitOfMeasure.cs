// Stand-in for the Welririx.Core configuration framework: a unit of measure (config/UnitsOfMeasure.xml) and unit conversion.
using System;

namespace Welririx.Core.Configuration
{
    public class UnitOfMeasure
    {
        private readonly string _name;
        private readonly double _factor;

        /// <param name="name">Unit name, e.g. "cubic feet".</param>
        /// <param name="factor">How many base units of its kind one unit holds (e.g. cubic meters per cubic foot).</param>
        public UnitOfMeasure(string name, double factor)
        {
            if (!(factor > 0))
            {
                throw new ArgumentOutOfRangeException("factor", factor, "The factor of unit '" + name + "' must be greater than zero.");
            }
            _name = name;
            _factor = factor;
        }

        public string Name { get { return _name; } }

        public double Factor { get { return _factor; } }

        /// <summary>Converts a quantity given in <paramref name="from"/> units into <paramref name="to"/> units (both of one kind).</summary>
        public static double Convert(double value, UnitOfMeasure from, UnitOfMeasure to)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }
            if (to == null)
            {
                throw new ArgumentNullException("to");
            }
            return value * from._factor / to._factor;
        }
    }
}
