/*
 * Holds static fields shared across the app: two strings that start as null and a flag that starts
 * false.
 */
namespace MifareApp
{
    internal static class mdlSelect
    {
        public static string BR, ComPort;
        public static bool NotGetSnr;
    }
}
