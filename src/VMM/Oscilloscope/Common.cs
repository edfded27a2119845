/*
 * Enums for oscilloscope setup: channel type, sensitivity, trigger type and trigger source, each
 * numbered from 0 by declaration order.
 */
namespace UILayer.VMM.Oscilloscope
{
    public enum ChannelType
    {
        CHANNEL_TYPE_UNDEFINED = 0,
        CHANNEL_TYPE_STANDARD,
        CHANNEL_TYPE_EXTENDED,
        CHANNEL_TYPE_DLC
    }

    public enum Sensitivity
    {
        ST_HIGH = 0,
        ST_MEDIUM,
        ST_LOW
    };

    /// <summary>
    /// TT_DISABLED is 0, so a defaulted trigger type means no trigger; TT_UNDER_LIMIT is 12.
    /// </summary>
    public enum TriggerType
    {
        TT_DISABLED = 0,
        TT_RISING_EDGE,
        TT_FALLING_EDGE,
        TT_HIGH_PULSE_LONGER_THAN,
        TT_LOW_PULSE_LONGER_THAN,
        TT_HIGH_PULSE_SHORTER_THAN,
        TT_LOW_PULSE_SHORTER_THAN,
        TT_GLITCH,
        TT_MISSING_PULSE,
        TT_ENVELOPE,
        TT_EXTRA_PULSE,
        TT_OVER_LIMIT,
        TT_UNDER_LIMIT
    };

    public enum TriggerSourceType
    {
        NONE = 0,
        AUTO,
        NORMAL,
        MANUAL

    }
}
