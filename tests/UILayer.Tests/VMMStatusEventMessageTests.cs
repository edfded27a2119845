/*
 * Tests VMMStatusEventMessage both as a status message published on the messenger and as a waiter
 * that completes when a matching message arrives. Each async test starts a wait, delays 200 ms so
 * the wait has begun, then publishes messages. The asserts check that only the requested event ID
 * and result code complete the wait. A null event matches any event, and an omitted result code
 * matches any result. Received messages are kept in a static list shared by all instances, which
 * one test inspects through reflection.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UILayer.ViewModels.Common;
using UILayer.VMM.Common;
using Xunit;

namespace UILayer.Tests
{
    public class VMMStatusEventMessageTests
    {
        /// <summary>
        /// Publishes a message with the given event and result and returns it, so a test can check
        /// that the wait returns this very instance.
        /// </summary>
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

            // A different event ID leaves the waiter busy.
            Send(StatusEventType.STATUS_EVENT_VMM_SCOPE_START, StatusEventValueType.STATUS_VALUE_SUCCESS);
            Assert.True(waiter.IsBusy);
            VMMStatusEventMessage awaited = Send(StatusEventType.STATUS_EVENT_VMM_METER_START, StatusEventValueType.STATUS_VALUE_SUCCESS);

            // The wait returns the same instance that was sent, and IsBusy is cleared afterwards.
            Assert.Same(awaited, await wait);
            Assert.False(waiter.IsBusy);

            // A second wait on the same waiter must not return the earlier METER_START message. It
            // completes only with the one sent after it.
            Task<VMMStatusEventMessage> again = waiter.InvokeAsync(null, StatusEventType.STATUS_EVENT_VMM_METER_START, StatusEventValueType.STATUS_VALUE_SUCCESS);
            await Task.Delay(200);
            VMMStatusEventMessage awaitedAgain = Send(StatusEventType.STATUS_EVENT_VMM_METER_START, StatusEventValueType.STATUS_VALUE_SUCCESS);

            Assert.Same(awaitedAgain, await again);
        }

        [Fact]
        public async Task Wait_TakesOnlyTheAwaitedResultCode()
        {
            var wrongResultWaiter = new VMMStatusEventMessage();
            var anyResultWaiter = new VMMStatusEventMessage();
            Task<VMMStatusEventMessage> wrongResultWait = wrongResultWaiter.InvokeAsync(null, StatusEventType.STATUS_EVENT_VMM_MX_START, StatusEventValueType.STATUS_VALUE_SUCCESS);
            Task<VMMStatusEventMessage> anyResultWait = anyResultWaiter.InvokeAsync(null, StatusEventType.STATUS_EVENT_VMM_MX_START);
            await Task.Delay(200);

            // This single FAILED reply completes the any-result waiter but not the one waiting for
            // SUCCESS.
            Send(StatusEventType.STATUS_EVENT_VMM_MX_START, StatusEventValueType.STATUS_VALUE_FAILED);

            Assert.Equal(StatusEventValueType.STATUS_VALUE_FAILED, (await anyResultWait).ResultCode);
            Assert.False(wrongResultWaiter.EventReceived);

            // The test moves BeginWaitTime to now before sending the matching SUCCESS reply, which
            // the wait then returns.
            wrongResultWaiter.BeginWaitTime = DateTime.Now;
            VMMStatusEventMessage success = Send(StatusEventType.STATUS_EVENT_VMM_MX_START, StatusEventValueType.STATUS_VALUE_SUCCESS);
            Assert.Same(success, await wrongResultWait);
        }

        [Fact]
        public void WaitForMessageSync_ReturnsWithTheReplyThatFollowsTheAction()
        {
            // An MX_STOP sent before the waiter exists is expected to be ignored in favour of the
            // reply that follows the action.
            Send(StatusEventType.STATUS_EVENT_VMM_MX_STOP, StatusEventValueType.STATUS_VALUE_SUCCESS);
            var waiter = new VMMStatusEventMessage { WaitForEventId = StatusEventType.STATUS_EVENT_VMM_MX_STOP };
            var reply = new VMMStatusEventMessage { EventId = StatusEventType.STATUS_EVENT_VMM_MX_STOP, ResultCode = StatusEventValueType.STATUS_VALUE_FAILED };

            // The action sends the reply 200 ms later on a pool thread. It is accepted despite its
            // FAILED result, because the waiter sets only WaitForEventId.
            waiter.WaitForMessageSync(() => Task.Run(async () => { await Task.Delay(200); reply.Send(); }));

            Assert.True(waiter.EventReceived);
            Assert.Same(reply, waiter.IncomingEventMessage);
        }

        [Fact]
        public void MessagesOlderThan30SecondsAreDropped()
        {
            // Messages arrive in time order, so the stale one is the oldest held.
            var held = (IList)typeof(VMMStatusEventMessage).GetField("_incomingMessages", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Clears the shared list so that only this test's messages are counted.
            held.Clear();
            // Sent directly with a timestamp 31 s old. When the next message arrives, it is
            // expected to be purged, leaving only the recent one.
            App.Instance.MessengerInstance.Send(new VMMStatusEventMessage { EventId = StatusEventType.STATUS_EVENT_VMM_MX_STOP, TimeStamp = DateTime.Now.AddSeconds(-31) });
            VMMStatusEventMessage recent = Send(StatusEventType.STATUS_EVENT_VMM_CHANNEL_RESUME, StatusEventValueType.STATUS_VALUE_SUCCESS);

            Assert.Equal(new[] { recent }, held.Cast<VMMStatusEventMessage>());
        }

        [Fact]
        public async Task WaitForMessageAsync_TreatsANullEventAsAnyEvent()
        {
            var waiter = new VMMStatusEventMessage();
            // With a null event, the first message is skipped for its FAILED result. The second
            // completes the wait because its result is WRONG_STATE.
            Task<VMMStatusEventMessage> wait = waiter.WaitForMessageAsync(null, StatusEventValueType.STATUS_VALUE_WRONG_STATE);
            await Task.Delay(200);

            Send(StatusEventType.STATUS_EVENT_VMM_CONFIG_FAILED, StatusEventValueType.STATUS_VALUE_FAILED);
            VMMStatusEventMessage awaited = Send(StatusEventType.STATUS_EVENT_VMM_CONFIG_INVALID, StatusEventValueType.STATUS_VALUE_WRONG_STATE);

            Assert.Same(awaited, await wait);
        }
    }
}
