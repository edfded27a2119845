/*
 * Tests how ScopeCursorViewModel builds its cursor list from ChannelEnabled messages and how
 * CursorValuesChanged messages update either the time-axis delta or a channel's Y-axis values.
 * Messages go through App.Instance.MessengerInstance with a token, and the view model is built
 * with the same token. A message sent under any other token does not reach it. Each test uses its
 * own token, so the two view models never see each other's messages.
 */
using System.Dynamic;
using System.Linq;
using UILayer.Models.Common;
using UILayer.ViewModels.Oscilloscope;
using Xunit;

namespace UILayer.Tests
{
    public class ScopeCursorViewModelTests
    {
        /// <summary>
        /// Used both by the first test's view model and as Send's default token, so every Send
        /// there reaches that view model.
        /// </summary>
        private const string Token = "ScopeCursorViewModelTests";

        /// <summary>
        /// Wraps a type and payload in a MessengerEvent. The token decides which view models
        /// receive it.
        /// </summary>
        private static void Send(MessengerType type, ExpandoObject data, string token = Token)
        {
            App.Instance.MessengerInstance.Send(new MessengerEvent { Type = type, Data = data }, token);
        }

        /// <summary>
        /// Dynamic payload of a ChannelEnabled message. With SelectedScale left null, the first
        /// test expects the unit symbol "mV".
        /// </summary>
        private static ExpandoObject Channel(int channelId, bool isEnabled)
        {
            dynamic data = new ExpandoObject();
            data.IsChannelEnabled = isEnabled;
            data.ChannelID = channelId;
            data.SelectedScale = null;
            data.ConnectionProbeColor = "#FFFF0000";
            return data;
        }

        /// <summary>
        /// Dynamic payload of a CursorValuesChanged message: the channel's cursor ID plus the A and
        /// B positions.
        /// </summary>
        private static ExpandoObject CursorValues(int cursorId, double a, double b)
        {
            dynamic data = new ExpandoObject();
            data.CursorID = cursorId;
            data.CursorAPos = a;
            data.CursorBPos = b;
            return data;
        }

        [Fact]
        public void EachEnabledChannelHasCursorsInChannelOrder()
        {
            var cursors = new ScopeCursorViewModel(Token);

            // Channels 3 and 1 arrive out of order but are expected sorted as 1, 3. Channel 2,
            // sent under another token, is absent.
            Send(MessengerType.ChannelEnabled, Channel(3, true));
            Send(MessengerType.ChannelEnabled, Channel(1, true));
            Send(MessengerType.ChannelEnabled, Channel(2, true), "another viewport");
            Assert.Equal(new[] { 1, 3 }, cursors.CursorItemSource.Select(x => x.CursorID));
            Assert.Equal("mV", cursors.CursorItemSource[0].UnitSymbol);

            // Resending channel 1 with isEnabled false removes its cursor and leaves channel 3.
            Send(MessengerType.ChannelEnabled, Channel(1, false));
            Assert.Equal(new[] { 3 }, cursors.CursorItemSource.Select(x => x.CursorID));
        }

        [Fact]
        public void CursorValuesMoveTheTimeCursorsUnlessTheChannelsCursorsAreEnabled()
        {
            // A distinct token keeps this view model isolated from the first test's messages.
            var cursors = new ScopeCursorViewModel(Token + "values");
            Send(MessengerType.ChannelEnabled, Channel(2, true), Token + "values");

            // While the channel's cursors are off, the positions move the time cursors: delta =
            // 2.5 − 1.0 = 1.5.
            Send(MessengerType.CursorValuesChanged, CursorValues(2, 2.5, 1.0), Token + "values");
            Assert.Equal(1.5, cursors.XAxisDeltaValue);

            // Once enabled, the same kind of message sets YaxisAValue and YaxisBValue instead, and
            // XAxisDeltaValue stays at 1.5.
            cursors.CursorItemSource[0].IsCursorEnabled = true;
            Send(MessengerType.CursorValuesChanged, CursorValues(2, 4.0, -1.0), Token + "values");
            Assert.Equal(4.0, cursors.CursorItemSource[0].YaxisAValue);
            Assert.Equal(-1.0, cursors.CursorItemSource[0].YaxisBValue);
            Assert.Equal(1.5, cursors.XAxisDeltaValue);
        }
    }
}
