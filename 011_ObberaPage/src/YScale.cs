/*
 * Describes a y-axis range and unit. Equals and GetHashCode are overridden over the same three
 * fields, so equal scales hash alike and can serve as hash keys.
 */
namespace Obbera.Page
{
    /// <summary>
    /// The fields are public and mutable, so changing one while an instance is a dictionary or set
    /// key changes its hash.
    /// </summary>
    public class YScale
    {
        #region public variables
        public double MinVal;
        public double MaxVal;
        public string ScaleUnit;
        #endregion

        #region public methods

        public YScale(double minVal, double maxVal, string scaleUnit)
        {
            this.MinVal = minVal;
            this.MaxVal = maxVal;
            this.ScaleUnit = scaleUnit;
        }

        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || obj.GetType() != typeof(YScale))
                return false;


            YScale p = (YScale)obj;
            if (p.MinVal != this.MinVal)
                return false;
            if (p.MaxVal != this.MaxVal)
                return false;
            // Units compare by ordinal string equality, and an argument with an empty unit is
            // never equal.
            if ((p.ScaleUnit == string.Empty) || (p.ScaleUnit != this.ScaleUnit))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Computes 17*31 + h(MinVal), then times 31 plus h(MaxVal), then times 31 plus the
                // unit hash (0 when the unit is null); unchecked lets the sums wrap on overflow
                // instead of throwing.
                int hash = 17;
                hash = hash * 31 + this.MinVal.GetHashCode();
                hash = hash * 31 + this.MaxVal.GetHashCode();
                hash = hash * 31 + (this.ScaleUnit == null ? 0 : this.ScaleUnit.GetHashCode());
                return hash;
            }
        }
        #endregion  
    }
}
