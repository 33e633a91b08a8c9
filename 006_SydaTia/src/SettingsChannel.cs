/*
 * Describes one measurement channel by name, value type, unit, display precision and optional
 * limits, rejecting a null Type or Unit through Demand checks in the setters.
 */
using System;
using NValidate.Framework;

namespace SydaTia
{
    public class SettingsChannel : ISettingsChannel
    {
        #region member variables
        private string mName;
        private int mPrecision;
        private Type mType;
        private Unit mUnit;
        #endregion

        #region public properties
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public int Precision
        {
            get { return mPrecision; }
            set { mPrecision = value; }
        }

        public Type Type
        {
            get { return mType; }
            set { Demand.That(value, "value for Type").IsNotNull(); mType = value; }
        }

        public Unit Unit
        {
            get { return mUnit; }
            set { Demand.That(value, "value for Unit").IsNotNull(); mUnit = value; }
        }

        /// <summary>
        /// LowerLimit and UpperLimit are stored even when limitsAreValid is false, and their order
        /// is not checked.
        /// </summary>
        public bool LimitsAreValid { get; set; }

        public double LowerLimit { get; set; }

        public double UpperLimit { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SettingsChannel class. 
        /// </summary>
        public SettingsChannel(string name, Type type, Unit unit, bool limitsAreValid, double lowerLimit, double upperLimit)
        {
            // Checks type under the name "type" before any assignment; unit is checked by the Unit
            // setter below, so a null unit fails after Name and Type are already set.
            Demand.That(type, "type").IsNotNull();

            Name = name;
            Type = type;
            Unit = unit;
            // Precision is not a constructor argument and always starts at 0.
            Precision = 0;
            LimitsAreValid = limitsAreValid;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
        }
        #endregion
    }
}
