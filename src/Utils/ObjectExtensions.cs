/*
 * Provides an object extension that returns null for a null receiver, otherwise its ToString
 * result.
 */
namespace EnOceanTools.Utils
{
    internal static class ObjectExtensions
    {
        public static string NullableToString(this object obj)
        {
            return obj is null ? null : obj.ToString();
        }
    }
}
