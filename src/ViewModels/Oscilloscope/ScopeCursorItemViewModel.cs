using UILayer.Models.Common;

namespace UILayer.ViewModels.Oscilloscope
{
    /// <summary>
    /// The cursor readings of one channel: the channel's values at cursors A and B, shown while
    /// the user has the channel's cursors enabled.
    /// </summary>
    public class ScopeCursorItemViewModel : PropertyChangedBase
    {
        private readonly string _token;
        private int _cursorID;
        private string _yaxisAName;
        private string _yaxisBName;
        private string _unitSymbol;
        private double _yaxisAValue;
        private double _yaxisBValue;
        private bool _isCursorEnabled;
        private string _cursorProbeColor;

        /// <summary>
        /// The token is the one of the viewport whose cursors these are.
        /// </summary>
        public ScopeCursorItemViewModel(string token)
        {
            _token = token;
        }

        /// <summary>
        /// The channel the cursors read.
        /// </summary>
        public int CursorID
        {
            get { return _cursorID; }
            set { SetProperty(ref _cursorID, value); }
        }

        public string YaxisAName
        {
            get { return _yaxisAName; }
            set { SetProperty(ref _yaxisAName, value); }
        }

        public string YaxisBName
        {
            get { return _yaxisBName; }
            set { SetProperty(ref _yaxisBName, value); }
        }

        public string UnitSymbol
        {
            get { return _unitSymbol; }
            set { SetProperty(ref _unitSymbol, value); }
        }

        public double YaxisAValue
        {
            get { return _yaxisAValue; }
            set { SetProperty(ref _yaxisAValue, value); }
        }

        public double YaxisBValue
        {
            get { return _yaxisBValue; }
            set { SetProperty(ref _yaxisBValue, value); }
        }

        /// <summary>
        /// The channel's color, as text such as "#FF0000FF".
        /// </summary>
        public string CursorProbeColor
        {
            get { return _cursorProbeColor; }
            set { SetProperty(ref _cursorProbeColor, value); }
        }

        /// <summary>
        /// Enabling or disabling the channel's cursors is announced to the viewport, which then
        /// sends the channel's values at the cursors.
        /// </summary>
        public bool IsCursorEnabled
        {
            get { return _isCursorEnabled; }
            set { SetProperty(ref _isCursorEnabled, value, x => MessengerInstance.Send(new MessengerEvent { Type = MessengerType.Cursor, Data = this }, _token)); }
        }
    }
}
