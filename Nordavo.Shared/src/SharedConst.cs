/*
 * Holds StbMacPattern, a constant three-octet MAC address prefix string.
 */
namespace Nordavo.Shared
{
    public static class SharedConst
    {
        public const string StbMacPattern = "00:02:02"; //Пример: 00:02:02:00:1A:1F
    }
}
