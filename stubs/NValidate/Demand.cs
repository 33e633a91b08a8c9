// Stand-in for the NValidate library (not served by any registry): Demand.That(value, name) and
// the checks this project calls on it. Each check throws as an argument check does.
using System;
using System.Collections.Generic;

namespace NValidate.Framework
{
    public static class Demand
    {
        public static Demand<T> That<T>(T value, string name)
        {
            return new Demand<T>(value, name);
        }
    }

    public class Demand<T>
    {
        private readonly T _value;
        private readonly string _name;

        public Demand(T value, string name)
        {
            _value = value;
            _name = name;
        }

        public Demand<T> IsNotNull()
        {
            if (_value == null)
                throw new ArgumentNullException(_name);
            return this;
        }

        public Demand<T> IsNotNullOrEmpty()
        {
            IsNotNull();
            if (_value is string s && s.Length == 0)
                throw new ArgumentException("must not be empty", _name);
            return this;
        }

        public Demand<T> IsPositive()
        {
            if (Convert.ToDouble(_value) <= 0)
                throw new ArgumentOutOfRangeException(_name, _value, "must be positive");
            return this;
        }

        public Demand<T> IsLessThan(T bound)
        {
            if (Comparer<T>.Default.Compare(_value, bound) >= 0)
                throw new ArgumentOutOfRangeException(_name, _value, "must be less than " + bound);
            return this;
        }

        public Demand<T> IsLessThanOrEqualTo(T bound)
        {
            if (Comparer<T>.Default.Compare(_value, bound) > 0)
                throw new ArgumentOutOfRangeException(_name, _value, "must be at most " + bound);
            return this;
        }

        public Demand<T> IsInRange(T min, T max)
        {
            if (Comparer<T>.Default.Compare(_value, min) < 0 || Comparer<T>.Default.Compare(_value, max) > 0)
                throw new ArgumentOutOfRangeException(_name, _value, "must be in " + min + ".." + max);
            return this;
        }
    }
}
