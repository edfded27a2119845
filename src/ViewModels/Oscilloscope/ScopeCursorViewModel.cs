/*
 * Holds the oscilloscope cursor panel state: one shared pair of X-axis cursor positions with their
 * absolute difference, plus a collection of per-channel Y-axis cursor items. The constructor
 * subscribes to messenger events under a token, and OnDataRecieved routes each event type to a
 * handler. Those handlers add or remove a channel's cursor item, or apply new cursor positions.
 * After every add or removal the collection is re-sorted by CursorID. Incoming cursor positions go
 * to a matching enabled channel item when there is one, and otherwise to the shared X-axis values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UILayer.Models.Common;
using UILayer.Utilities;
using UILayer.ViewModels.Common;

namespace UILayer.ViewModels.Oscilloscope
{
    public class ScopeCursorViewModel : PropertyChangedBase
    {
        #region Data Members

        /// <summary>
        /// The token used for the messenger registration; it is also passed to every cursor item
        /// created here, so the items work with the same token.
        /// </summary>
        private string _token;
        private double _XAxisAValue;
        private double _XAxisBValue;
        private double _XAxisDeltaValue;
        private string _UnitSymbol;

        #endregion

        #region Properties
        /// <summary>
        /// Per-channel cursor items, kept ordered by CursorID through ChannelSort after each
        /// change.
        /// </summary>
        public ChannelSortCollection<ScopeCursorItemViewModel> CursorItemSource { get; set; }
              
        public double XAxisAValue 
        {
            get
            {
                return _XAxisAValue;
            }
            set
            {
                this.SetProperty(ref _XAxisAValue, value, HandleXAxisValueChanged);
            } 
        }

        /// <summary>
        /// Passed as the change callback for both XAxisAValue and XAxisBValue, so the delta follows
        /// either cursor; it is the same whatever order A and B are in, e.g. A=7.5, B=3 gives 4.5.
        /// </summary>
        private void HandleXAxisValueChanged(double obj)
        {
            XAxisDeltaValue = Math.Abs(XAxisAValue - XAxisBValue);
        }

        public double XAxisBValue 
        {
            get
            {
                return _XAxisBValue;
            }
            set
            {
                this.SetProperty(ref _XAxisBValue, value, HandleXAxisValueChanged);
            } 
        }

        public double XAxisDeltaValue 
        {
            get
            {
                return _XAxisDeltaValue;
            }
            set
            {
                this.SetProperty(ref _XAxisDeltaValue, value);
            } 
        }

        public string UnitSymbol 
        {
            get
            {
                return _UnitSymbol;
            }
            set
            {
                this.SetProperty(ref _UnitSymbol, value);
            } 
        }

        #endregion

        #region Constructor
        public ScopeCursorViewModel(string token)
        {
            _token = token;

            CursorItemSource = new ChannelSortCollection<ScopeCursorItemViewModel>();

            // Only messages sent with this same token reach OnDataRecieved.
            MessengerInstance.Register<MessengerEvent>(this, token, OnDataRecieved);

            // Both cursors start at zero, which also sets the delta to zero through the change
            // callback.
            XAxisAValue = 0;
            XAxisBValue = 0;
        }
        #endregion
               

        #region Methods
        /// <summary>
        /// IsStarted decides between adding a disabled cursor item for the math channel and
        /// removing that channel's item. The item's names are the channel ID followed by the
        /// localized A and B labels.
        /// </summary>
        private void OnMathChannelOnOrOff(MessengerEvent obj)
        {
            if (obj.Data.IsStarted)
            {
                ScopeCursorItemViewModel cursorItemViewModel = new ScopeCursorItemViewModel(_token)
                {
                    CursorID = obj.Data.ChannelID,
                    YaxisAName = obj.Data.ChannelID + ResourceHelper.GetValueOrDefault<string>("Scope.Cursor.A.Label"),
                    YaxisBName = obj.Data.ChannelID + ResourceHelper.GetValueOrDefault<string>("Scope.Cursor.B.Label"),
                    YaxisAValue = 0,
                    YaxisBValue = 0,
                    IsCursorEnabled = false,
                    CursorProbeColor = obj.Data.ConnectionProbeColor
                };              
               
                CursorItemSource.Add(cursorItemViewModel);

                CursorItemSource.ChannelSort(x => x.CursorID);
            }
            else
            {
                // An anonymous object is enough here because RemoveCursor reads only ChannelID
                // through dynamic binding.
                RemoveCursor(new { ChannelID = obj.Data.ChannelID });
            }
        }

        private void OnDlcChannelAdded(MessengerEvent obj)
        {
            // The safe cast means any event whose Data is not a DLCItemViewModel is ignored.
            DLCItemViewModel dlcItem = obj.Data as DLCItemViewModel;

            if (dlcItem == null)
            {
                return;
            }

            // IsDLCOn chooses between adding the cursor item and removing it.
            if (dlcItem.IsDLCOn)
            {
                ScopeCursorItemViewModel cursorItemViewModel = new ScopeCursorItemViewModel(_token)
                {
                    CursorID = obj.Data.ChannelID,
                    YaxisAName = obj.Data.ChannelID + ResourceHelper.GetValueOrDefault<string>("Scope.Cursor.A.Label"),
                    YaxisBName = obj.Data.ChannelID + ResourceHelper.GetValueOrDefault<string>("Scope.Cursor.B.Label"),
                    YaxisAValue = 0,
                    YaxisBValue = 0,
                    IsCursorEnabled = false,
                    CursorProbeColor = obj.Data.ConnectionProbeColor
                };              

                CursorItemSource.Add(cursorItemViewModel);

                CursorItemSource.ChannelSort(x => x.CursorID);
            }
            else 
            {
                RemoveCursor(new { ChannelID = obj.Data.ChannelID });
            }

        }



        private void OnPlaybackDlcChannelAdded(MessengerEvent obj)
        {

            PlaybackDLCItemViewModel dlcItem = obj.Data as PlaybackDLCItemViewModel;

            if (dlcItem == null)
            {
                return;
            }

            if (dlcItem.IsDLCOn)
            {
                // Playback DLC items are named with the localized DLC label and a hyphen instead
                // of the channel ID, so every playback DLC item gets the same A and B names.
                string valuePrefixText = ResourceHelper.GetValueOrDefault<string>("DLC.Label") + "-";
                ScopeCursorItemViewModel cursorItemViewModel = new ScopeCursorItemViewModel(_token)
                {
                    CursorID = obj.Data.ChannelID,
                    YaxisAName = valuePrefixText + ResourceHelper.GetValueOrDefault<string>("Scope.Cursor.A.Label"),
                    YaxisBName = valuePrefixText + ResourceHelper.GetValueOrDefault<string>("Scope.Cursor.B.Label"),
                    YaxisAValue = 0,
                    YaxisBValue = 0,
                    IsCursorEnabled = false,
                    CursorProbeColor = obj.Data.ConnectionProbeColor
                };

                CursorItemSource.Add(cursorItemViewModel);

                CursorItemSource.ChannelSort(x => x.CursorID);
            }
            else
            {
                RemoveCursor(new { ChannelID = obj.Data.ChannelID });
            }
        }

        /// <summary>
        /// To handle data recieved from other conductor / activity
        /// </summary>
        /// <param name="obj">Event Arg</param>
        private void OnDataRecieved(MessengerEvent obj)
        {
            // Message types not listed below are ignored.
            switch (obj.Type)
            {
                case MessengerType.ChannelEnabled:
                    OnChannelEnabled(obj);
                    break;
                case MessengerType.MathChannel:
                case MessengerType.PlaybackMathChannelEnabled:
                    OnMathChannelOnOrOff(obj);
                    break;
                case MessengerType.PlaybackDLCChannelEnabled:
                    OnPlaybackDlcChannelAdded(obj);
                    break;
                case MessengerType.DLCAdded:
                    OnDlcChannelAdded(obj);
                    break;
                case MessengerType.CursorValuesChanged:
                    OnCursorValuesChanged(obj.Data);
                    break;

            }
           
        }

        /// <summary>
        /// Positions go to a channel item only if one with the event's CursorID exists and is
        /// enabled. Otherwise they become the shared X-axis values, which also recomputes
        /// XAxisDeltaValue. The int cast gives the comparison a fixed type, since obj is dynamic.
        /// </summary>
        private void OnCursorValuesChanged(dynamic obj)
        {
            if (CursorItemSource.Any(x => x.CursorID == (int)obj.CursorID && x.IsCursorEnabled))
            {
                CursorItemSource.FirstOrDefault(x => x.CursorID == (int)obj.CursorID).YaxisAValue = obj.CursorAPos;
                CursorItemSource.FirstOrDefault(x => x.CursorID == (int)obj.CursorID).YaxisBValue = obj.CursorBPos;

            }
            else
            {
                XAxisAValue = obj.CursorAPos;
                XAxisBValue = obj.CursorBPos;
            }
            
        }

        private void OnChannelEnabled(MessengerEvent obj)
        {
            if (obj.Data.IsChannelEnabled)
            {
                AddCursor(obj.Data);
            }
            else
            {
                RemoveCursor(obj.Data);
            }
        }

        /// <summary>
        /// Does nothing when no item has the channel ID; otherwise the first matching item is
        /// disabled before it is removed, and the remaining items are re-sorted.
        /// </summary>
        private void RemoveCursor(dynamic channelData)
        {
            if (CursorItemSource.Any(x=>x.CursorID == channelData.ChannelID))
            {
                CursorItemSource.FirstOrDefault(x => x.CursorID == channelData.ChannelID).IsCursorEnabled = false;
                CursorItemSource.Remove(CursorItemSource.FirstOrDefault(x => x.CursorID == channelData.ChannelID));
                CursorItemSource.ChannelSort(x => x.CursorID);
            }
        }

        private void AddCursor(dynamic channelData)
        {
            // When the channel has no selected scale, a default scale in mV is used, so the item's
            // UnitSymbol becomes the enum name "mV".
            dynamic Scale = channelData.SelectedScale ?? new Scale() { DisplayText = "1", UnitType = Enums.MeasurementUnitType.mV };

            ScopeCursorItemViewModel cursorItemViewModel = new ScopeCursorItemViewModel(_token)
            {
                CursorID = channelData.ChannelID,
                YaxisAName = channelData.ChannelID + " A",
                YaxisBName = channelData.ChannelID + " B",
                YaxisAValue = 0,
                YaxisBValue = 0,
                UnitSymbol = Scale.UnitType.ToString(),
                IsCursorEnabled = false,
                CursorProbeColor = channelData.ConnectionProbeColor
            };

            // The new item is appended and then the collection is re-sorted, so it lands in
            // CursorID order no matter when the channel was enabled.
            CursorItemSource.Add(cursorItemViewModel);

            CursorItemSource.ChannelSort(x => x.CursorID);
        }
        #endregion
    }
}
