/*
 * Mode enum, numbered 0 to 3 starting with Undefined.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;


namespace UILayer.ViewModels.Common
{
    public enum Mode
    {
        Undefined,
        SingleEnded, 
        Added, 
        Differential
    }
}
