/*
 * Holds a single numeric Value for a splash screen and raises a change notification through
 * SetProperty whenever it changes, so a bound view refreshes.
 */
using UILayer.Commands;
using UILayer.Utilities;
using UILayer.ModalDialogs;

using UILayer.VMM.Common;
using UILayer.Models.Common;
using UILayer.Constants;
using System.Windows;
using UILayer.VMM.VehicleData;
using System.Windows.Forms;

namespace UILayer.ViewModels.Common
{
    public class SplashScreenViewModel : PropertyChangedBase
    {
        private double _Value;

        public double Value
        {
            get { return _Value; }
            set { SetProperty( ref _Value , value); }
        }

        public SplashScreenViewModel()
        {
        }
    }
}
