using System;
using System.Collections;
using System.Reflection;
using System.Threading.Tasks;
using UILayer.ViewModels.Common;
using UILayer.VMM.Common;
using Xunit;

namespace UILayer.Tests
{
    public class VMMStatusEventMessageTests
    {
        private static VMMStatusEventMessage Send(StatusEventType eventId, StatusEventValueType result)
        {
            var message = new VMMStatusEventMessage { EventId = eventId, ResultCode = result };
            message.Send();
            return message;
        }

        [Fact]
        public async Task InvokeAsync_ReturnsTheAwaitedEventThatArrivesAfterTheAction()
        {
            var waiter = new VMMStatusEventMessage();
            Task<VMMStatusEventMessage> wait = waiter.InvokeAsync(null, StatusEventType.STATUS_EVENT_VMM_METER_START, StatusEventValueType.STATUS_VALUE_SUCCESS);
            await Task.Delay(200);

            Send(StatusEventType.STATUS_EVENT_VMM_SCOPE_START, StatusEventValueType.STATUS_VALUE_SUCCESS);
            Assert.True(waiter.IsBusy);
            VMMStatusEventMessage awaited = Send(StatusEventType.STATUS_EVENT_VMM_METER_START, StatusEventValueType.STATUS_VALUE_SUCCESS);

            Assert.Same(awaited, await wait);
            Assert.False(waiter.IsBusy);
        }

        [Fact]
        public void Wait_TakesOnlyTheAwaitedResultCode()
        {
            var wrongResultWaiter = new VMMStatusEventMessage { WaitForEventId = StatusEventType.STATUS_EVENT_VMM_MX_START, WaitForResultCode = StatusEventValueType.STATUS_VALUE_SUCCESS };
            var anyResultWaiter = new VMMStatusEventMessage { WaitForEventId = StatusEventType.STATUS_EVENT_VMM_MX_START };
            wrongResultWaiter.WaitForMessageSync();
            anyResultWaiter.WaitForMessageSync();

            Send(StatusEventType.STATUS_EVENT_VMM_MX_START, StatusEventValueType.STATUS_VALUE_FAILED);

            Assert.False(wrongResultWaiter.EventReceived);
            Assert.True(anyResultWaiter.EventReceived);
            Assert.Equal(StatusEventValueType.STATUS_VALUE_FAILED, anyResultWaiter.IncomingEventMessage.ResultCode);

            wrongResultWaiter.BeginWaitTime = DateTime.Now;
            Send(StatusEventType.STATUS_EVENT_VMM_MX_START, StatusEventValueType.STATUS_VALUE_SUCCESS);
            Assert.True(wrongResultWaiter.EventReceived);
        }

        [Fact]
        public void MessagesOlderThan30SecondsAreDropped()
        {
            // Messages arrive in time order, so the stale one is the oldest held.
            var held = (IList)typeof(VMMStatusEventMessage).GetField("_incomingMessages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            held.Clear();
            App.Instance.MessengerInstance.Send(new VMMStatusEventMessage { EventId = StatusEventType.STATUS_EVENT_VMM_MX_STOP, TimeStamp = DateTime.Now.AddSeconds(-31) });
            Send(StatusEventType.STATUS_EVENT_VMM_CHANNEL_RESUME, StatusEventValueType.STATUS_VALUE_SUCCESS);
            var staleWaiter = new VMMStatusEventMessage { WaitForEventId = StatusEventType.STATUS_EVENT_VMM_MX_STOP };
            var recentWaiter = new VMMStatusEventMessage { WaitForEventId = StatusEventType.STATUS_EVENT_VMM_CHANNEL_RESUME };
            staleWaiter.WaitForMessageSync();
            recentWaiter.WaitForMessageSync();

            Send(StatusEventType.STATUS_EVENT_VMM_CHANNEL_SUSPEND, StatusEventValueType.STATUS_VALUE_SUCCESS);

            Assert.False(staleWaiter.EventReceived);
            Assert.True(recentWaiter.EventReceived);
            Send(StatusEventType.STATUS_EVENT_VMM_MX_STOP, StatusEventValueType.STATUS_VALUE_SUCCESS);
        }

        [Fact]
        public async Task WaitForMessageAsync_TreatsANullEventAsAnyEvent()
        {
            var waiter = new VMMStatusEventMessage();
            Task<VMMStatusEventMessage> wait = waiter.WaitForMessageAsync(null, StatusEventValueType.STATUS_VALUE_WRONG_STATE);
            await Task.Delay(200);

            Send(StatusEventType.STATUS_EVENT_VMM_CONFIG_FAILED, StatusEventValueType.STATUS_VALUE_FAILED);
            VMMStatusEventMessage awaited = Send(StatusEventType.STATUS_EVENT_VMM_CONFIG_INVALID, StatusEventValueType.STATUS_VALUE_WRONG_STATE);

            Assert.Same(awaited, await wait);
        }
    }
}
