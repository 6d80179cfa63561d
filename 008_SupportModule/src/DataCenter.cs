using System.Globalization;

namespace SupportModule
{
    /// <summary>
    /// Values the module shares. Numbers are formatted and parsed in en-US, so the decimal
    /// separator is always a point.
    /// </summary>
    internal static class DataCenter
    {
        public static readonly CultureInfo CultureInfoUS = new CultureInfo("en-US");
    }
}
