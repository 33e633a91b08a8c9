/*
 * Builds a new status page for one of five exact logger family strings and throws for any other
 * value. The factory keeps no state, so every call returns a fresh instance and one factory can
 * serve any number of calls.
 */
namespace Obbera.Page
{
    /// <summary>
    /// Maps a logger family string to its status page; the family strings must match those in
    /// ObberaPageConfigurationFactory.
    /// </summary>
    public class ObberaPageShowStatusFactory: IObberaPageShowStatusFactory
    {
        public ObberaPageShowStatusFactory()
        {
        }

        public IObberaPageShowStatus GetView(string loggerFamily)
        {
            // Matching is ordinal and case sensitive, so "Obbera 580" or a value with extra spaces
            // falls through. A null family matches no case and reaches the throw.
            switch (loggerFamily)
            {
                case ("obbera 174"):
                    {
                        return new ObberaPageShowStatus_174();
                    }
                case ("obbera 174-2010"):
                    {
                        return new ObberaPageShowStatus_174_2010();
                    }
                case ("obbera 175/176"):
                    {
                        return new ObberaPageShowStatus_175_176();
                    }
                case ("obbera 175/177"):
                    {
                        return new ObberaPageShowStatus_175_177();
                    }
                case ("obbera 580"):
                    {
                        return new ObberaPageShowStatus_580();
                    }
            }
            // Callers get a NotImplementedException, not an ArgumentException, for an unknown
            // family. The message includes the rejected value.
            throw new System.NotImplementedException(string.Format("ObberaPageShowStatusFactory: logger family {0} unknown", loggerFamily));
        }
    }
}
