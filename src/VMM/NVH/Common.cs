/*
 * Enums for NVH settings: strobe mode and source, vehicle component and probe type, each numbered
 * from 0 in declaration order.
 */
namespace UILayer.VMM.NVH
{
    public enum StrobeMode
    {
        STROBE_MODE_RATIO = 0,
        STROBE_MODE_FREQUENCY
    }

    public enum StrobeSourceType
    {
        STROBE_SRC_UNKNOWN = 0,
        STROBE_SRC_RPM,
        STROBE_SRC_VSS,
        STROBE_SRC_MANUAL
    }

    public enum ComponentType
    {
        ACCOMP,
        ALTERNATOR,
        UJOINT,
        DRIVESHAFT,
        ENGINE,
        PSPUMP,
        WATERPUMP,
        WHEEL_FRONT,
        WHEEL_REAR,
        ACCESSORY,
        UNKNOWN,
        /// <summary>
        /// TOTAL is 11, the count of members declared before it.
        /// </summary>
        TOTAL
    };

    public enum ProbeType
    {
        PROBE_UNKNOWN = 0,
        ACCEL_A,
        ACCEL_B,
        PHOTO_TACH
    };
}
