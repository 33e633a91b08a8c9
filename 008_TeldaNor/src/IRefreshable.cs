/*
 * Lets a source reload itself; MeasurementTable calls Refresh before reading columns.
 */
namespace TeldaNor
{
    public interface IRefreshable
    {
        void Refresh();
    }
}
