/*
 * The three software states: Ready, Prime and Flush.
 */
namespace LS20Driver.Enums
{
    public enum SoftwareState
    {
        Ready,
        Prime,
        Flush
    }
}
