namespace Obbera.Page
{
    /// <summary>
    /// Maps a logger family string to its configuration page; a new family needs a case here and in
    /// ObberaPageShowStatusFactory.
    /// </summary>
    public class ObberaPageConfigurationFactory: IObberaPageConfigurationFactory
    {
        public ObberaPageConfigurationFactory()
        {
        }

        /// <summary>
        /// Each call returns a new page instance.
        /// </summary>
        public IObberaPageConfiguration GetView(string loggerFamily)
        {
            // Matching is exact and case sensitive, so "Obbera 174" or extra spaces fall through
            // to the exception; null also falls through.
            switch (loggerFamily)
            {
                case ("obbera 174"):
                    {
                        return new ObberaPageConfiguration_174();
                    }
                case ("obbera 174-2010"):
                    {
                        return new ObberaPageConfiguration_174_2010();
                    }
                case ("obbera 175/176"):
                    {
                        return new ObberaPageConfiguration_175_176();
                    }
                case ("obbera 175/177"):
                    {
                        return new ObberaPageConfiguration_175_177();
                    }
                case ("obbera 580"):
                    {
                        return new ObberaPageConfiguration_580();
                    }
            }
            // Unknown families throw instead of returning null, so callers never get a missing
            // page.
            throw new System.NotImplementedException(string.Format("ObberaPageConfigurationFactory: logger family {0} unknown", loggerFamily));
        }
    }
}
