/*
 * Holds one shared string constant, ShortMessageKind, equal to "ShortMessage".
 */
namespace EnOceanTools.Communication
{
    public static class ExHandling
    {
        public const string ShortMessageKind = "ShortMessage";
    }
}
