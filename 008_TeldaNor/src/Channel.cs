/*
 * Holds the settings of one channel as a mutable object, with Type and Unit guarded against null
 * through NValidate demands in their setters.
 */
using System;
using SydaTia;


namespace TeldaNor
{
    public class Channel : IChannel
    {
        private String mName;
        public String Name
        {
            get { return mName; }
            set { mName = value; }
        }

        private int mPrecision;
        public int Precision
        {
            get { return mPrecision; }
            set { mPrecision = value; }
        }

        private Type mType;
        public Type Type
        {
            get { return mType; }
            set
            {
                NValidate.Framework.Demand.That(value, "value for Type").IsNotNull();
                mType = value;
            }
        }

        private Unit mUnit;
        public Unit Unit
        {
            get { return mUnit; }
            set
            {
                NValidate.Framework.Demand.That(value, "value for Unit").IsNotNull();
                mUnit = value;
            }
        }

        public bool LimitsAreValid { get; set; }
        public double LowerLimit { get; set; }
        public double UpperLimit { get; set; }

        /// <summary>
        /// Type is checked here and again by its setter, so a null type fails before any property
        /// is set; a null unit fails at the Unit assignment after Name and Type are stored.
        /// Precision starts at 0 and Name is not checked.
        /// </summary>
        public Channel(String name, Type type, Unit unit, bool limitsAreValid, double lowerLimit, double upperLimit)
        {
            NValidate.Framework.Demand.That(type, "type").IsNotNull();
            Name = name;
            Type = type;
            Unit = unit;
            Precision = 0;
            LimitsAreValid = limitsAreValid;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
        }
    }
}
