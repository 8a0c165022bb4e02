/*
 * The two supported model names, which GetModelName reduces device text to.
 */
namespace LS20Driver.Enums
{
    public static class ModelNames
    {
        public const string Ls20ModelName = "LS-20";
        public const string Ls60ModelName = "LS-60";
        public static string[] ModelNamesStrings { get; } = { Ls20ModelName, Ls60ModelName };
    }
}
