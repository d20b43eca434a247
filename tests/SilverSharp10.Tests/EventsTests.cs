using SilverSharp;
using Xunit;

namespace SilverSharp10.Tests
{
    public class EventsTests : EngineTest
    {
        [Fact]
        public void ErrorMessageReachesShowError()
        {
            string shown = null, title = null;
            ShowErrorEventHandler handler = (message, caption) => { shown = message; title = caption; };
            Events.ShowError += handler;
            SC.application_name("Garage");
            SC.error_message("Opening {0} does not fit", 3);
            Events.ShowError -= handler;
            Assert.Equal("Opening 3 does not fit", shown);
            Assert.Equal("Garage", title);
        }

        [Fact]
        public void QMessageReachesQMessageWithItsColours()
        {
            string text = null;
            SS_RGB fg = default(SS_RGB), bg = default(SS_RGB);
            QMessageEventHandler handler = (message, foreground, background) => { text = message; fg = foreground; bg = background; };
            Events.QMessage += handler;
            SC.qmessage("Framing walls", 4, 15);
            Events.QMessage -= handler;
            Assert.Equal("Framing walls", text);
            Assert.Equal("r170g0b0", fg.ToString());
            Assert.Equal("r255g255b255", bg.ToString());
        }
    }
}
