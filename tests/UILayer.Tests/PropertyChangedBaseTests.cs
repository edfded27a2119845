/*
 * Checks the rules of PropertyChangedBase.SetProperty, and that a DLC channel model raises its
 * change.
 */
using System.Collections.Generic;
using UILayer.Models.Common;
using UILayer.Models.Configuration;
using Xunit;

namespace UILayer.Tests
{
    public class PropertyChangedBaseTests
    {
        private class Sample : PropertyChangedBase
        {
            private int _value;
            public int Value { get { return _value; } }
            public List<int> After = new List<int>();

            public bool Set(int value, bool allow)
            {
                // The name is passed explicitly because the call sits in Set, where
                // CallerMemberName would supply "Set".
                return SetProperty(ref _value, value, v => After.Add(v), (o, n) => allow, "Value");
            }
        }

        [Fact]
        public void SetProperty_StoresAndNotifiesOnlyAChangeTheBeforeCallbackAllows()
        {
            var sample = new Sample();
            var raised = new List<string>();
            sample.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // A refused change returns false and leaves the field at 0.
            Assert.False(sample.Set(5, false));
            Assert.Equal(0, sample.Value);

            Assert.True(sample.Set(5, true));
            // The same value again returns false as unchanged, so only one notification and one
            // after call are recorded.
            Assert.False(sample.Set(5, true));

            Assert.Equal(5, sample.Value);
            Assert.Equal(new[] { "Value" }, raised);
            Assert.Equal(new[] { 5 }, sample.After);
        }

        [Fact]
        public void TogglingADlcChannelNotifiesItsBindings()
        {
            var channel = new DLCChannelConfigModel();
            var raised = new List<string>();
            channel.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            // Turning the channel on raises exactly one PropertyChanged, for IsChannelOn.
            channel.IsChannelOn = true;

            Assert.Equal(new[] { "IsChannelOn" }, raised);
        }
    }
}
