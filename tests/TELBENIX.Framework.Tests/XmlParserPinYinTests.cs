/*
 * Tests XmlParser<Room> against a local HttpListener, and tests PinYin initials. Each
 * XmlParserTests instance starts a listener on a free port. The listener echoes a POST body,
 * answers /bad with a truncated document, and serves a fixed Room for any other path. Dispose
 * closes the listener, which makes GetContext throw and ends the serving loop. PinYinTests writes
 * a GB2312 pinyin.txt beside the test assembly before resolving initials.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using TELBENIX.Framework.Helper;
using Xunit;
using File = System.IO.File;

namespace TELBENIX.Framework.Tests
{
    /// <summary>
    /// The root name matches the Room element served by the listener.
    /// </summary>
    [XmlRoot("Room")]
    public class Room
    {
        public string Name { get; set; }
        public int Beds { get; set; }
    }

    public sealed class XmlParserTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url = "http://127.0.0.1:" + FreePort.Next() + "/";

        public XmlParserTests()
        {
            _listener.Prefixes.Add(_url);
            _listener.Start();
            Task.Run(() =>
            {
                // Any exception, including the one raised once Dispose closes the listener, ends
                // the loop silently.
                try
                {
                    while (true)
                    {
                        var context = _listener.GetContext();
                        // A POST is echoed back as the response body, /bad gets an unclosed
                        // element, and any other path gets a Room with 2 beds.
                        string body = context.Request.HttpMethod == "POST" ? new StreamReader(context.Request.InputStream).ReadToEnd()
                            : context.Request.Url.AbsolutePath == "/bad" ? "<Room><Name>" : "<Room><Name>Suite</Name><Beds>2</Beds></Room>";
                        byte[] bytes = Encoding.UTF8.GetBytes(body);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        public void Dispose()
        {
            _listener.Close();
        }

        [Fact]
        public void GetsWithHooksAndSavesFileThatLoadsAgain()
        {
            string path = Path.GetTempFileName();
            Room handled = null;
            var parser = new XmlParser<Room> { SaveFilePath = path, SuccessHandler = r => handled = r };
            // BeforeParse rewrites the raw XML before it is deserialized, so the name arrives as
            // Suite A.
            parser.BeforeParse += xml => xml.Replace("Suite", "Suite A");
            Room room = parser.LoadFormUrl(_url);
            Assert.Equal(2, room.Beds);
            Assert.Equal("Suite A", room.Name);
            Assert.Same(room, handled);
            // The saved file loads back as Suite A, so what was saved includes the BeforeParse
            // change.
            Assert.Equal("Suite A", new XmlParser<Room>().LoadFormFile(path).Name);
            File.Delete(path);
        }

        [Fact]
        public void PostsTheData()
        {
            // The second argument is sent as a POST body, and the server echoes it back as the
            // document.
            Assert.Equal("Posted", new XmlParser<Room>().LoadFormUrl(_url, "<Room><Name>Posted</Name></Room>").Name);
        }

        [Theory]
        [InlineData("bad")]
        [InlineData(null)]
        public void BadDocumentOrDeadUrlGivesDefault(string page)
        {
            var fallback = new Room();
            bool handled = false;
            var parser = new XmlParser<Room> { DefaultValue = fallback, SuccessHandler = r => handled = true };
            // A null page uses a free port with no listener, so the request fails; "bad" serves a
            // truncated document. In both cases the DefaultValue instance comes back and
            // SuccessHandler is not called.
            string url = page == null ? "http://127.0.0.1:" + FreePort.Next() + "/" : _url + page;
            Assert.Same(fallback, parser.LoadFormUrl(url));
            Assert.False(handled);
        }
    }

    public class PinYinTests
    {
        [Theory]
        [InlineData("中国abc", "ZGabc")]
        [InlineData("亍兀", "CW")]
        [InlineData("学习", "XX")]
        [InlineData("丌", "")]
        public void InitialsFromCodeTableThenFile(string text, string initials)
        {
            // The test requires the system default code page to be 936 and fails at once
            // otherwise.
            Assert.Equal(936, Encoding.Default.CodePage);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pinyin.txt"), "兀W亍C", Encoding.GetEncoding("gb2312"));
            Assert.Equal(initials, Helper.String.ResolvePinYin(text));
        }
    }
}
