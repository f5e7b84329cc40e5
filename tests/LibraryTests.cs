/*
 * Tests of DRADAVAN's static helpers Conv, DataGram, HTML and FTP. The network cases run against
 * local servers: FreePort picks ports, Serve runs a small HTTP listener, and the FTP case starts a
 * python3 pyftpdlib process. HTML keeps static state in m_URL and m_HtmlString across calls, and
 * the tests set that state directly before calling.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DRADAVAN;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DRADAVAN's calls for a caller: Conv, DataGram, HTML and FTP, against servers on 127.0.0.1.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Binding port 0 lets the OS pick an unused port, which is then released. Besides giving
        /// Serve a port, this yields a port with no listener for the failure cases.
        /// </summary>
        static int FreePort()
        {
            TcpListener aListener = new TcpListener(IPAddress.Loopback, 0);
            aListener.Start();
            int aPort = ((IPEndPoint)aListener.LocalEndpoint).Port;
            aListener.Stop();
            return aPort;
        }

        /// <summary>
        /// Serves thePage to every request on a free port of 127.0.0.1 until disposed.
        /// </summary>
        static HttpListener Serve(string thePage, out string theURL)
        {
            theURL = "127.0.0.1:" + FreePort() + "/page";
            HttpListener aListener = new HttpListener();
            aListener.Prefixes.Add("http://" + theURL.Replace("page", ""));
            aListener.Start();
            // A background thread does not keep the test process alive. Once the listener is
            // disposed, GetContext throws and the catch ends the loop quietly.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = aListener.GetContext();
                        byte[] aBody = Encoding.UTF8.GetBytes(thePage);
                        c.Response.ContentType = "text/html";
                        // The length is the UTF-8 byte count of the page, which is the figure
                        // HTML_GetHttps reports later.
                        c.Response.ContentLength64 = aBody.Length;
                        c.Response.OutputStream.Write(aBody, 0, aBody.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return aListener;
        }

        [Fact]
        public void ConvReadsNumbersAndListedWords()
        {
            // A leading space is accepted, while empty or non-numeric text yields the given
            // default of 7.
            Assert.Equal(42, Conv.StringToInt32(" 42", 7));
            Assert.Equal(7, Conv.StringToInt32("", 7));
            Assert.Equal(7, Conv.StringToInt32("4x", 7));
            // "yes" matches "YES" in the true list, so the word lists are compared without regard
            // to case; a word in neither list, like "maybe", returns the default.
            Assert.True(Conv.ConvertToBoolean("yes", false, "YES,TRUE,1", "NO,FALSE,0"));
            Assert.False(Conv.ConvertToBoolean("0", true, "YES,TRUE,1", "NO,FALSE,0"));
            Assert.True(Conv.ConvertToBoolean("maybe", true, "YES,TRUE,1", "NO,FALSE,0"));
            Assert.Equal("NO", Conv.ConvertToString(false, "YES", "NO"));
        }

        [Fact]
        public void DataGramRoundTripsUtf8Text()
        {
            DataGram aSent = new DataGram { m_Command = DataGramCommand.Message, m_Name = "Zoë", m_Message = "héllo ✓" };
            // Non-ASCII characters in both text fields show that the buffer carries them as UTF-8
            // and reads them back unchanged.
            DataGram aReceived = new DataGram(aSent.ToBuffer());
            Assert.Equal(DataGramCommand.Message, aReceived.m_Command);
            Assert.Equal("Zoë", aReceived.m_Name);
            Assert.Equal("héllo ✓", aReceived.m_Message);
        }

        [Fact]
        public void ShortOrMalformedDataGramCarriesNothing()
        {
            byte[] aBuffer = new DataGram { m_Command = DataGramCommand.Login, m_Name = "abc" }.ToBuffer();
            // A Login with the name "abc" encodes to 15 bytes. Changing byte 4 makes that buffer
            // malformed, and an 11-byte buffer is too short; in both cases every field is left at
            // its default.
            Assert.Equal(15, aBuffer.Length);
            DataGram aShort = new DataGram(new byte[11]);
            aBuffer[4] = 9;
            DataGram aLong = new DataGram(aBuffer);
            foreach (DataGram d in new[] { aShort, aLong })
            {
                Assert.Equal(DataGramCommand.None, d.m_Command);
                Assert.Null(d.m_Name);
                Assert.Null(d.m_Message);
            }
        }

        [Fact]
        public void AddHttpPrefixAddsHttpOnlyWhenNoSchemeIsGiven()
        {
            // A scheme that is already present is kept with its case and not doubled.
            Assert.Equal("http://a.example", HTML.AddHttpPrefix("http://a.example"));
            Assert.Equal("HTTPS://a.example", HTML.AddHttpPrefix("HTTPS://a.example"));
            Assert.Equal("http://a.example", HTML.AddHttpPrefix("a.example"));
        }

        [Fact]
        public void HtmlGetShowAndProxyReportThePageAndKeepItAfterAFailure()
        {
            string aURL;
            using (Serve("<p>page one</p>", out aURL))
            {
                // HTML_Get reads the static m_URL; its result starts with "URL=", the full URL and
                // CRLF, followed by the page.
                HTML.m_URL = aURL;
                string aResult = "";
                Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_Get(ref aResult));
                Assert.Equal("URL=http://" + aURL + "\r\n<p>page one</p>", aResult);
            }

            // No server listens on this fresh port, so the request fails.
            HTML.m_URL = "127.0.0.1:" + FreePort() + "/";
            string aFailed = "";
            Assert.Equal(AppErrorCode.APP_Error_Exception, HTML.HTML_Get(ref aFailed));
            // The error follows the URL line; Show and the proxy still have the last good page.
            Assert.Matches("^URL=http://" + HTML.m_URL + "\r\n.+\r\n$", aFailed);

            string aShown = "", aProxy = "";
            HTML.HTML_Show(ref aShown);
            HTML.HTML_GetProxy(ref aProxy);
            Assert.Equal("URL=" + HTML.m_URL + "\r\n<p>page one</p>", aShown);
            Assert.Equal(aShown, aProxy);
        }

        [Fact]
        public void HtmlGetHttpsReturnsTheBodyOrAnError()
        {
            // Preset so that the assertion below shows the result carries the fetched body rather
            // than the stored page.
            HTML.m_HtmlString = "older page";
            string aURL, aResult = "";
            using (Serve("secure body", out aURL))
                Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_GetHttps(ref aResult, "http://" + aURL));
            // 11 is the UTF-8 length of "secure body" that Serve sent.
            Assert.Equal("URL=http://" + aURL + "\r\nContent length is 11\r\nContent type is text/html\r\nsecure body", aResult);

            string aError = "";
            Assert.Equal(AppErrorCode.APP_Error_Exception, HTML.HTML_GetHttps(ref aError, "http://127.0.0.1:" + FreePort() + "/"));
        }

        [Fact]
        public void HtmlLoadAndSaveCancelledHaveNoFilename()
        {
            string aResult = "";
            // The answer must be armed before the call, because HTML_Load waits inside a modal
            // file dialog. Cancelling leaves aResult empty and returns NoFilename.
            UI.Answer(d => UI.Button(d, "Cancel").PerformClick());
            Assert.Equal(AppErrorCode.APP_Error_NoFilename, HTML.HTML_Load(ref aResult));
            UI.Answer(d => UI.Button(d, "Cancel").PerformClick());
            Assert.Equal(AppErrorCode.APP_Error_NoFilename, HTML.HTML_Save(ref aResult));
            Assert.Equal("", aResult);
        }

        [Fact]
        public void FtpGetWebDownloadsAnonymously()
        {
            string aFolder = Path.Combine(UI.Dir, "ftp");
            Directory.CreateDirectory(aFolder);
            File.WriteAllText(Path.Combine(aFolder, "file.txt"), "ftp text\n");
            int aPort = FreePort();
            Process aServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + aPort + " -d " + aFolder) { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Polls up to 50 times, 100 ms apart, until the server accepts a TCP connection.
                for (int i = 0; i < 50; i++)
                {
                    try { new TcpClient("127.0.0.1", aPort).Close(); break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                string aResult = "";
                FTP.FTP_GetWeb(ref aResult, "ftp://127.0.0.1:" + aPort + "/file.txt");
                // The file's text comes first, followed by the server's 226 reply that ends an FTP
                // transfer.
                Assert.StartsWith("ftp text\n226", aResult);
            }
            finally
            {
                // Killed in finally so the server never outlives the test, even when an assertion
                // fails.
                aServer.Kill();
            }
        }
    }
}
