using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Linq;

using NValidate;
using NValidate.Framework;

namespace SydaTia
{
    /// <summary>
    /// Catalogue of units keyed by ordinal. Each listed ordinal maps to exactly one registered
    /// instance, created by the static fields below. DummyUnit covers ordinals outside that set.
    /// </summary>
    public class Unit
    {
        #region private members

        // int is the ISO-code
        protected int mOrdinal;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Used by DummyUnit. It skips registration, so dummy instances never enter KnownIsoUnits
        /// and may repeat an ordinal.
        /// </summary>
        protected Unit()
        {
        }

        #endregion

        #region constructor functions

        //do not remove the !!
        // the reference is necessary for the TypeConverter to convert
        // from String to Unit
        public static IDictionary<int, Unit> KnownIsoUnits
        {
            // Returns the registry itself, which the static unit fields of this class fill during
            // type initialization.
            get { return mKnownIsoUnits; }
        }

        #endregion

        #region public Properties

        public bool IsTemperatureUnit
        {
            get
            {
                // Only ordinals 1 and 2 count here, the same values as the TemperatureUnit
                // enumeration.
                return (mOrdinal == Unit.DegreeCelsius.Ordinal || mOrdinal == Unit.DegreeFahrenheit.Ordinal);
            }
        }

        public bool IsHumidityUnit
        {
            get
            {
                // Matches ordinals 7, 8, 139, 129 and 3.
                return (mOrdinal == Unit.DewPointC.Ordinal ||
                    mOrdinal == Unit.DewPointF.Ordinal ||
                    mOrdinal == Unit.MiliGramPerCubicMeter.Ordinal ||
                    mOrdinal == Unit.G_per_m3.Ordinal ||
                    mOrdinal == Unit.RelativeHumidity.Ordinal);
            }
        }

        public bool IsPressureUnit
        {
            get
            {
                // Matches ordinals 23, 24, 25 and 79, the same values as the PressureUnit
                // enumeration.
                return ( mOrdinal == Unit.MilliBar.Ordinal ||mOrdinal == Unit.HectoPascal.Ordinal ||mOrdinal == Unit.PSI.Ordinal ||mOrdinal == Unit.InchesOfWater.Ordinal);
            }
        }

        public int Ordinal
        {
            get
            {
                return mOrdinal;
            }
            private set
            {
                mOrdinal = value;
            }
        }

        #endregion

        #region private constructor

        // it is an error if the Unit itself does already exist.
        // therefore an exception will be thrown.
        // it is valid if two measurements are using the same Unit
        // Unit instances itself are singleton
        // this is the reason why this constructor is private!
        private Unit(int pOrdinal)
        {
            Logger.Debug("entering private constructor");

            // A second call with an ordinal that is already registered throws. This runs inside
            // the static initializers, so a duplicate ordinal in the list below makes the whole
            // type fail to initialize.
            if (! mKnownIsoUnits.Keys.Contains(pOrdinal))
            {
                Logger.Debug("first occurance of " + pOrdinal);
                mOrdinal = pOrdinal;
                mKnownIsoUnits.Add(pOrdinal, this);
            }
            else
            {
                Logger.Error ("Unit #" + mOrdinal + " already exists");
                throw new Exception("Unit already exists");
            }

            Logger.Debug("leaving private constructor");
        }

        #endregion

        #region public functions

        #region implizit conversions to/from string

        //no implicit conversions from string to Unit possible

        #region ToString

        public override string ToString()
        {
            Logger.Debug("entering ToString()");
            // Follows the UI culture of the calling thread, so the same unit can render
            // differently on different threads.
            return ToString(Thread.CurrentThread.CurrentUICulture);
        }

        public string ToString(CultureInfo pCulture)
        {
            Logger.Debug("entering ToString() with pCulture=" + pCulture);
            string result = "";

            try
            {
                // The resource key is "unit_" plus the ordinal, e.g. "unit_23" for MilliBar.
                result = Localize.GetText(ResMan, "unit_" + mOrdinal, pCulture);
            }
            catch (TranslationNotFoundException ex)
            {
                // this is a very special case.
                // in this SydaTia dll there are two kinds of units declared.
                // one for "real" units that are used within the software
                // and one for dummy-units.
                // this dummy-units are deserialized if a Unit is not known yet.
                // for this reason they are initialized with an ordinal of "0" or "99"
                // both of this values can not be translated by this dll,
                // because there is no resource translation for them.
                // within every client for this dll, the .ToString() method should 
                // therefore be overwritten as it is done below
                if (mOrdinal != Unit.Absolute.Ordinal && mOrdinal != Unit.Invalid.Ordinal)
                {
                    Logger.Error("Unit " + mOrdinal + " was not translated");
                    Logger.Error(Format.Exception(ex));
                    throw;
                }
                // else we just drop the exception
            }

            // For ordinals 0 and 99 without a translation this stays an empty string.
            return result;
        }

        public string ToString(string pCultureString)
        {
            Logger.Debug("entering ToString with pCultureString=" + pCultureString);

            // An unknown culture name makes the CultureInfo constructor throw before any lookup
            // takes place.
            return ToString(new CultureInfo(pCultureString));
        }

        #endregion

        #endregion

        #region returns a Unit object that is defined as enumeration above

        public static Unit getUnitByOrdinal(int pOrdinal)
        {
            // Validated before lookup. An unregistered ordinal, including any DummyUnit ordinal,
            // ends in ArgumentException.
            if (pOrdinal != Unit.Absolute.Ordinal)
            {
                Demand.That(pOrdinal, "pOrdinal").IsPositive();
            }

            Logger.Debug("trying to get unit #" + pOrdinal);

            if (mKnownIsoUnits.Keys.Contains(pOrdinal))
            {
                Logger.Debug("unit #" + pOrdinal + " found");
                return mKnownIsoUnits[pOrdinal];
            }
            else
            {
                throw new ArgumentException("unit not found: #" + pOrdinal);
            }
        }

        #endregion

        #region public overrides

        /// <summary>
        /// This is an exact type check, so a DummyUnit argument is never equal here even with a
        /// matching ordinal. Equals(Unit) compares ordinals only.
        /// </summary>
        public override bool Equals(object pObject)
        {
            if(pObject == null || pObject.GetType() != typeof(Unit))
            {
                return false;
            }
			return Equals((Unit)pObject);
		}

        public bool Equals(Unit pUnit)
        {
            if ((object)pUnit == null)
            {
                return false;
            }
            return (mOrdinal == pUnit.mOrdinal);
        }

        /// <summary>
        /// Hashes on the ordinal alone, consistent with Equals(Unit).
        /// </summary>
        public override int GetHashCode()
        {
            return mOrdinal.GetHashCode();
        }

        #endregion

        #endregion

        #region class members

        /// <summary>
        /// Logger, ResMan and mKnownIsoUnits must stay above the unit fields. Static initializers
        /// run in textual order and the constructor uses Logger and the dictionary, so a unit
        /// declared before them would find them null.
        /// </summary>
        private static log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(Unit).FullName);
        private static System.Resources.ResourceManager ResMan = new System.Resources.ResourceManager("SydaTia.SydaTia", typeof(Unit).Assembly);

        //! do not override this functions or else you'll loose the implementation of the singleton pattern
        // and also KnownIsoUnits will not work properly.

        //this is implemenattion of the singleton pattern.
        // the values that are declared below through static initializations are the only instances
        // of this class that exist. It is imposiible to have more than this instances!
        private static IDictionary<int, Unit> mKnownIsoUnits = new Dictionary<int, Unit>(1);

        //following all possible units from the SDK are predefined here ...
        public static Unit Absolute = new Unit(0);
        /// <summary>
        /// Declaration order is free as long as every ordinal is distinct. KiloPascal (94) and Days
        /// (83) already sit out of numeric order.
        /// </summary>
        public static Unit DegreeCelsius = new Unit(1);
        public static Unit DegreeFahrenheit = new Unit(2);
        public static Unit RelativeHumidity = new Unit(3);
        public static Unit Percent = new Unit(4);
        public static Unit MetersPerSecond = new Unit(5);
        public static Unit FeetPerMinute = new Unit(6);
        public static Unit DewPointC = new Unit(7);
        public static Unit DewPointF = new Unit(8);
        public static Unit Volt = new Unit(11);
        public static Unit MVolt = new Unit(12);
        public static Unit MuVolt = new Unit(13);
        public static Unit Seconds = new Unit(14);
        public static Unit Number = new Unit(15);
        public static Unit Ampere = new Unit(16);
        public static Unit MiliAmpere = new Unit(17);
        public static Unit Lambda = new Unit(22);
        public static Unit MilliBar = new Unit(23);
        public static Unit HectoPascal = new Unit(24);
        public static Unit PSI = new Unit(25);
        public static Unit CubmitMetersPerHour = new Unit(33);
        public static Unit CubicFeetPerMinute = new Unit(34);
        public static Unit VolPercCO2 = new Unit(37);
        public static Unit Meters = new Unit(64);
        public static Unit Minutes = new Unit(69);
        public static Unit Hours = new Unit(70);
        public static Unit LiterPerMinute = new Unit(73);
        public static Unit TonsPerDay = new Unit(74);
        public static Unit TonsPerYear = new Unit(75);
        public static Unit InchesOfWater = new Unit(79);
        public static Unit MiliMetersOfWater = new Unit(82);
        public static Unit Kilogram = new Unit(85);
        public static Unit VolumeFlowPerSecond = new Unit(91);
        public static Unit InchesOfMercury = new Unit(93);
        public static Unit RoundsPerMinute = new Unit(95);
        public static Unit KiloPascal = new Unit(94);
        public static Unit Invalid = new Unit(99);
        public static Unit KiloWatt = new Unit(117);
        public static Unit Gram = new Unit(124);
        public static Unit Pounds = new Unit(125);
        public static Unit Ounce = new Unit(126);
        public static Unit Watts = new Unit(127);
        public static Unit G_per_m3 = new Unit(129);
        public static Unit VolumePercent = new Unit(130);
        public static Unit PartsPerMillion = new Unit(131);
        public static Unit Bar = new Unit(133);
        public static Unit GramPerGigaJoule = new Unit(135);
        public static Unit MiliGramPerKilowattHour = new Unit(136);
        public static Unit Pascal = new Unit(137);
        public static Unit MiliGramPerCubicMeter = new Unit(139);
        public static Unit Micron = new Unit(151);
        public static Unit Kelvin = new Unit(155);
        public static Unit ReducedPartsPerMinute = new Unit(167);
        public static Unit Fuel = new Unit(185);
        public static Unit CubicMetersPerMinute = new Unit(186);
        public static Unit CubicMetresPerHour = new Unit(187);
        public static Unit CubicMetersPerDay = new Unit(188);
        public static Unit CubicMetersPerYear = new Unit(189);
        public static Unit TonsPerHour = new Unit(190);
        public static Unit KiloGramPerHour = new Unit(191);
        public static Unit KiloGramPerDay = new Unit(192);
        public static Unit OilDerivative = new Unit(195);
        public static Unit PartsPerMillionHour = new Unit(200);
        public static Unit User = new Unit(220);
        public static Unit Days = new Unit(83);
        
        #endregion
    }
    
    // this dummy implementation is used for the deserialization
    // because the Unit class is a singleton, it will not be properly deserialized
    //from now on, the deserializer will collect all unknown Units
    // and the SydaTia dll will parse the resource-file and thus know the translation
    // as soon as they are translated, the new Units will replace the DummyUnits
    // automatically inside the other data objects
    public class DummyUnit : Unit
    {
        #region constructor

        /// <summary>
        /// Sets the ordinal directly without registering it, so any number is accepted, even one
        /// that is already registered.
        /// </summary>
        public DummyUnit(int nr) 
        {
            mOrdinal = nr;
        }

        #endregion

        #region public functions

        #region ToString

        public override string ToString() 
        {
            // For ordinal 42 this gives the "unknown_unit" text followed by ": 42". The culture
            // overloads of ToString are not virtual and are not replaced here.
            return Localize.GetText("unknown_unit") + ": " + mOrdinal.ToString();
        }

        #endregion

        #endregion
	}
}
