namespace HAL_Logger
{
    /// <summary>
    /// Interface to describe the methods and properties of a obbera 174 logger; IObberaLogger
    /// holds every member the 174 model uses.
    /// </summary>
    public interface IObberaLogger174 : IObberaLogger
    {
    }
}
