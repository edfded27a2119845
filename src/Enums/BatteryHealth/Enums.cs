using System.ComponentModel;
using UILayer.Converters;

namespace UILayer.Enums.BatteryHealth
{
    public enum BatteryHealthEnum
    {
        /// <summary>
        /// eNONE is 0, so an unset field reads as eNONE.
        /// </summary>
        eNONE = 0,
        eGOOD = 1,
        eMARGINAL = 2,
        eBAD = 3
    }

    [TypeConverter(typeof (EnumDescriptionConverter))]
    public enum BatteryTypeEnum
    {
        [Description("EN")]
        eEN = 0,
        [Description("DIN")]
        eDIN = 1,
        [Description("SAE")]
        eSAE = 2,
        [Description("IEC")]
        eIEC = 3
    }

    public enum ErrorEnum
    {
        eNO_ERROR = 0,
        eVMM_DC = 1,
        ePRB_DC_FROM_VMM = 2,
        eTOO_MANY_PRB = 3,
        ePRB_DC_FROM_BATTERY = 4,
        eVOLTAGE_TOO_LOW = 5,
        eTEMPERATURE_TOO_LOW = 6,
        eTEMPERATURE_TOO_HIGH = 7,
        eLOW_CURRENT_PRB_CONNECTED = 8,
        eINSUFFICIENT_DATA = 9
    }

    public enum ModuleStateEnum
    {
        /// <summary>
        /// These match StepEnum numbers through 6 (key on engine off). From 7 they diverge:
        /// ePRE_CRANK is 7 here, while eSTEP_TEST_RESULTS is 7 there.
        /// </summary>
        eINITIALIZED = 0,
        eVCMM_CONNECT = 1,
        ePROBE_CONNECT = 2,
        ePROBE_PLACEMENT = 3,
        eREMOVE_SURFACE_CHARGE = 4,
        eSETTLE_CHARGE = 5,
        eKEY_ON_ENGINE_OFF = 6,
        ePRE_CRANK = 7,
        eCRANK = 8,
        eCOMPLETE = 9,
        eERROR=10
    }

    public enum StepEnum
    {
        // Will be first step for Measure battery health module
        eSTEP_INITIALIZE = 0,

        // Second Step will be Establish Connection with VCMM
        eSTEP_VCMM_CONNECTION = 1,

        // Third Step will be Probes Connection with VCMM
        eSTEP_PROBE_CONNECTION = 2,

        // Fourth Step will be Attach Current Probe
        eSTEP_PROBE_PLACEMENT = 3,

        /// <summary>
        /// Values 4 and 5 sit between probe placement (3) and key on engine off (6), the same as in
        /// ModuleStateEnum.
        /// </summary>
        eSTEP_REMOVE_SURFACE_CHARGE = 4,

        eSTEP_SETTLE_CHARGE = 5,

        // Fifth Step will be Key on Engine off
        eSTEP_KEY_ON_ENGINE_OFF = 6,

        // Sixth Step will show Test Results
        eSTEP_TEST_RESULTS = 7,
    }

    public enum TestEnum
    {
        eTEST_BATTERY_HEALTH = 0x0001,
    }
}
