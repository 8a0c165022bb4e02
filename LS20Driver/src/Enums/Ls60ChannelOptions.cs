/*
 * Four preset eight-channel LS-60 particle size lists, each as comma-separated text; Ls60Options
 * builds a fresh array of copies on every access, so callers can change it without affecting
 * others.
 */
namespace LS20Driver.Enums
{
    public struct Ls60ChannelOptions
    {
        public const string A = "0.10,0.15,0.20,0.25,0.30,0.35,0.40,0.50";
        public const string B = "0.20,0.30,0.40,0.50,0.70,1.0,1.3,2.0";
        public const string C = "0.3,0.5,0.7,1.0,1.3,2.0,2.5,3.0";
        public const string D = "0.5,1.0,2.0,5.0,10.0,25.0,50.0,100";
        public static string[] Ls60Options => new[] { string.Copy(A), string.Copy(B), string.Copy(C), string.Copy(D) };
    }
}
