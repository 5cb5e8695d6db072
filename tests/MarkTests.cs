/*
 * Checks the Mark class against one GovTalk message with a DOCTYPE, unsorted attributes, a
 * comment, a character reference and an empty element. The message must give the same mark as a
 * file path (flag true) or as text (flag false).
 */
using System.IO;
using Xunit;


namespace MilaDex
{
    public class MarkTests
    {
        // The DOCTYPE names an address that can't be reached: it must not be fetched.
        const string strMessage = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
            + "<!DOCTYPE GovTalkMessage SYSTEM \"http://example.invalid/govtalk.dtd\">\n"
            + "<GovTalkMessage xmlns=\"http://www.govtalk.gov.uk/CM/envelope\"><Body z=\"2\" a=\"1\"><!-- draft --><Name>Zo&#235; £5</Name><Empty/></Body></GovTalkMessage>";

        [Fact]
        public void MakeMarkFromFile()
        {
            // The file is deleted in finally, so a failing assertion still leaves no temp file
            // behind.
            string strPath = Path.GetTempFileName();
            File.WriteAllText(strPath, strMessage);
            try
            {
                Assert.Equal("VS+7OwIjm0jjZl0guMq+pVDBwac=", new Mark().MakeMark(strPath, true));
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        [Fact]
        public void MakeMarkFromText()
        {
            Assert.Equal("VS+7OwIjm0jjZl0guMq+pVDBwac=", new Mark().MakeMark(strMessage, false));
        }

        [Fact]
        public void MakeC14NSortsAttributesAndDropsComments()
        {
            // Expected output drops the declaration, DOCTYPE and comment, orders attributes a
            // before z, writes &#235; as the character, and expands <Empty/>.
            Assert.Equal("<GovTalkMessage xmlns=\"http://www.govtalk.gov.uk/CM/envelope\"><Body a=\"1\" z=\"2\"><Name>Zoë £5</Name><Empty></Empty></Body></GovTalkMessage>",
                new Mark().MakeC14N(strMessage, false));
        }

        [Fact]
        public void MakeSHA1()
        {
            Assert.Equal("qZk+NkcGgWq6PiVxeFDCbJzQ2J0=", new Mark().MakeSHA1("abc"));
        }

        [Fact]
        public void MakeC14NRejectsBadXml()
        {
            // </a> closes while <b> is still open, so parsing throws.
            Assert.Throws<System.Xml.XmlException>(() => new Mark().MakeC14N("<a><b></a>", false));
        }
    }
}
