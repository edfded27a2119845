/*
 * WheelVibration numbers NONE 0, A 1, B 2, BOTH 3.
 */
namespace UILayer.ViewModels.VibrationAnalyzer
{
    public enum WheelVibration
    {
        NONE,
        A,
        B,
        BOTH
    };
}
