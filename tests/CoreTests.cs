using System.IO;
using System.Xml;
using Common;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void J8_ValidValueChangeSendsMessageForItsName()
        {
            var element = new ElementDataItems();
            var value = new ValidByte(new DataItemDiscriptor("level"), element);
            string received = null;
            var helper = new MessageListenerHelper(m => received = m.name);
            helper.Connect(element);
            value.ValidWert = 7;
            ChangeMessageCenter.Action();
            Assert.Equal("level", received);
            Assert.True(value.Valid);
            value.Clear();
            Assert.False(value.Valid);
            helper.Disconnect(element);
        }
    }
}
