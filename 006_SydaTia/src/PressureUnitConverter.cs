/*
 * Converts a pressure value between two units by multiplying it with a factor looked up in a fixed
 * table keyed by the pair of unit codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SydaTia
{
    /// <summary>
    /// Conversion of pressure units.
    /// </summary>
    public class PressureUnitConverter
    {
        /// <summary>
        /// Filled once by the static constructor and only read afterwards.
        /// </summary>
        private static Dictionary<int, double> conversionFactors;
        static PressureUnitConverter()
        {
            conversionFactors = new Dictionary<int, double>()
            {
                {2323, 1.000000000000000},	
                {2324, 1.000000000000000},	
                {2325, 0.014503773773020924},	
                {2379, 0.4014630759755623},	
                {2423, 1.000000000000000},	
                {2424, 1.000000000000000},	
                {2425, 0.014503773773020924},	
                {2479, 0.4014630759755623},	
                {2523, 68.9475729316836},	
                {2524, 68.9475729316836},	
                {2525, 1.000000000000000},	
                {2579, 27.679904710203115},	
                {7923, 2.4908891},	
                {7924, 2.4908891},	
                {7925, 0.036127292000083695},	
                {7979, 1.000000000000000}		
            };
        }

        /// <summary>
        /// Conversion of pressure units.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="from">Original unit.</param>
        /// <param name="to">Destination unit</param>
        /// <returns>Converted value.</returns>

        public static double Convert(double value, PressureUnit from, PressureUnit to)
        {
            // The key is the source unit's integer value times 100 plus the target's, so from
            // value 25 to value 23 gives key 2523 and factor 68.9475729316836. A pair not in the
            // table throws KeyNotFoundException, and target values must stay below 100 for keys to
            // stay distinct.
            int factorKey = 100 * (int)from + (int)to;
            return value * conversionFactors[factorKey];
        }
    }
}
