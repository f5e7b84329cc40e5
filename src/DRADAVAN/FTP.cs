/*
 * Downloads one file from an FTP URL with an anonymous login and adds both its text and the
 * server's final status line to the end of the caller's string.
 */
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace DRADAVAN
{
    public class FTP
    {

        public static void FTP_GetWeb(ref string theResult, string theURL, string theEMAIL = "ftpuser@mail.example")
        {
            var request = (FtpWebRequest)WebRequest.Create(theURL);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = new NetworkCredential("anonymous", theEMAIL);
            var response = (FtpWebResponse)request.GetResponse();
            var responseStream = response.GetResponseStream();
            var reader = new StreamReader(responseStream);
            // The file body is appended first and the status description after it, so the status
            // text ends the result.
            theResult = theResult + reader.ReadToEnd();
            theResult = theResult + response.StatusDescription;
            reader.Close();
            response.Close();

        }  // FTP_GetWeb()

    }  // public class FTP
}  // namespace DRADAVAN
