namespace LS20.Models.Alarms
{
    /// <summary>
    /// What raised an alarm. A channel alarm is the threshold alarm of one sample channel, so
    /// Channel, Threshold and Sample name one value.
    /// </summary>
    public enum AlarmType
    {
        Channel = 0,
        Threshold = Channel,
        Sample = Channel,
        Ratio = 1
    }
}
