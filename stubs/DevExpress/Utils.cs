// Stands in for DevExpress XtraReports (DevExpress.Utils): the point type the report designers use.
namespace DevExpress.Utils
{
    /// <summary>
    /// A control's location in report units.
    /// </summary>
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }
}
