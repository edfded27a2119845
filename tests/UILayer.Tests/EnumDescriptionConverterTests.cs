/*
 * Checks that the converter TypeDescriptor finds for ChannelCouplingType shows a member's
 * description text, and an empty string for the undefined member.
 */
using System.ComponentModel;
using UILayer.VMM.Common;
using Xunit;

namespace UILayer.Tests
{
    public class EnumDescriptionConverterTests
    {
        [Fact]
        public void EnumMembersShowTheirDescription()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(ChannelCouplingType));

            Assert.Equal("AC", converter.ConvertToString(ChannelCouplingType.eCOUPLING_AC));
            Assert.Equal("", converter.ConvertToString(ChannelCouplingType.eCOUPLING_UNDEFINED));
        }
    }
}
