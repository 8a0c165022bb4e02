/*
 * The two connection kinds: a serial link or a demo.
 */
namespace LS20Driver.Enums
{
    public enum ConnectionTypes
    {
        Serial, Demo
    }
}
