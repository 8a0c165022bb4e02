/*
 * Two preset eight-channel LS-20 size lists as comma-separated text; Ls20Options builds a new
 * array on each access.
 */
namespace LS20Driver.Enums
{
    public struct Ls20ChannelOptions
    {
        public const string A = "1.0,2.0,5.0,7.0,10.0,15.0,25.0,50.0";
        public const string B = "1.0,5.0,10.0,15.0,25.0,50.0,100,200";
        public static string[] Ls20Options => new[] { string.Copy(A), string.Copy(B) };
    }
}
