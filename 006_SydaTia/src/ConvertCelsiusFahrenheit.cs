namespace SydaTia
{
    /// <summary>
    /// Conversion of celsius and fahrenheit.
    /// </summary>
    public class ConvertCelsiusFahrenheit
    {
        /// <summary>
        /// Converts celsius value to fahrenheit.
        /// </summary>
        /// <param name="celsiusValue">Celsius value.</param>
        /// <returns>Fahrenheit value.</returns>
        public static double CelsiusToFahrenheit(double celsiusValue)
        {
            // 100 °C gives 100 * 1.8 + 32 = 212 °F.
            return (celsiusValue * 1.8) + 32.0;
        }

        /// <summary>
        /// Converts fahrenheit value to celsius.
        /// </summary>
        /// <param name="fahrenheitValue">Fahrenheit value.</param>
        /// <returns>Celsius value.</returns>
        public static double FahrenheitToCelsius(double fahrenheitValue)
        {
            // Evaluated left to right in double, so 5/9 is not integer division: 212 °F gives 180
            // * 5 / 9 = 100 °C.
            return (fahrenheitValue - 32.0) * 5/9;
        }
    }

    public static class DoubleExtensions
    {
        /// <summary>
        /// Same formulas as ConvertCelsiusFahrenheit, as extension methods on double.
        /// </summary>
        public static double CelsiusToFahrenheit(this double celsiusValue)
        {
            return (celsiusValue * 1.8) + 32.0;
        }
        public static double FahrenheitToCelsius(this double fahrenheitValue)
        {
            return (fahrenheitValue - 32.0) * 5 / 9;
        }
    }
}
