/*
 * Holds one shared page of text for the program and moves it between the web, the caller's result
 * string and files on disk. The download methods and HTML_Load replace m_HtmlString, while
 * HTML_Show, HTML_GetProxy and HTML_Save use whatever it holds now. Each method adds its output to
 * the end of the ref string it is given and returns an AppErrorCode. Callers set m_URL before
 * calling HTML_Get or HTML_Show.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace DRADAVAN
{
    public static class HTML
    {

        /// <summary>
        /// The current page text, starting empty; the download methods and HTML_Load write it, and
        /// HTML_Show, HTML_GetProxy and HTML_Save read it.
        /// </summary>
        public static string m_HtmlString = "";
        public static string m_ProxyServer = "";
        public static string m_URL = "";

        /// <summary>
        /// Created on the first HTML_Get call and then reused by later calls.
        /// </summary>
        public static WebClient m_WebClient;

        public static string AddHttpPrefix(string theURL)
        {
            // Add the http string if it is needed
            if (Regex.IsMatch(theURL, "^http://", RegexOptions.IgnoreCase)) return theURL;
            else if (Regex.IsMatch(theURL, "^https://", RegexOptions.IgnoreCase)) return theURL;
            else return "http://" + theURL;
        }  // public AddHttpPrefix()

        public static AppErrorCode HTML_Get(ref string theResultString)
        {
            // The prefix lets a bare host name from m_URL form an absolute address for WebClient.
            string aURL = AddHttpPrefix(m_URL);

            if (m_ProxyServer.Length > 0) { }
            else { }

            // The URL line is written before the download, so it appears even when the download
            // fails.
            theResultString = theResultString + String.Format("URL={0}\r\n", aURL);

            if (m_WebClient == null) m_WebClient = new WebClient();

            try
            {
                // On failure m_HtmlString keeps its previous content, the last good download.
                m_HtmlString = m_WebClient.DownloadString(aURL);
            }
            catch (System.Exception ex)
            {
                // On failure the result gets the exception text but no page body.
                theResultString = theResultString + ex.Message + "\r\n";
                return AppErrorCode.APP_Error_Exception;
            }

            theResultString = theResultString + m_HtmlString;

            return AppErrorCode.APP_OK;
        }  // HTML_Get()
        /// <summary>
        /// Makes no network call; it echoes the raw m_URL, without the added prefix, followed by
        /// the stored page.
        /// </summary>
        public static AppErrorCode HTML_Show(ref string theResultString)
        {
            theResultString = theResultString + String.Format("URL={0}\r\n", m_URL);
            theResultString = theResultString + m_HtmlString;

            return AppErrorCode.APP_OK;
        }  // HTML_Show()

        /// <summary>
        /// Gives the same output as HTML_Show and reads nothing new.
        /// </summary>
        public static AppErrorCode HTML_GetProxy(ref string theResultString)
        {
            theResultString = theResultString + String.Format("URL={0}\r\n", m_URL);
            theResultString = theResultString + m_HtmlString;

            return AppErrorCode.APP_OK;
        }  // HTML_GetProxy()

        // https requests only
        public static AppErrorCode HTML_GetHttps(ref string theResultString, string theURL)
        {
            Uri aURL;
            WebRequest aRequest;
            WebResponse aResponse;

            theResultString = theResultString + String.Format("URL={0}\r\n", theURL);

            // The Uri is built outside the try, so a malformed or relative address throws to the
            // caller instead of returning APP_Error_Exception.
            aURL = new Uri(theURL);
            aRequest = HttpWebRequest.Create(aURL);
            aRequest.Credentials = CredentialCache.DefaultCredentials;

            try
            {
                // The timeout is in milliseconds, so 10000 allows ten seconds for the response.
                aRequest.Timeout = 10000;
                aResponse = aRequest.GetResponse();
                theResultString = theResultString + String.Format("Content length is {0}\r\n", aResponse.ContentLength);
                theResultString = theResultString + String.Format("Content type is {0}\r\n", aResponse.ContentType);

                Stream aStream = aResponse.GetResponseStream();
                StreamReader aReader = new StreamReader(aStream, Encoding.UTF8);

                // The body is decoded as UTF-8 whatever charset the response declares.
                m_HtmlString = aReader.ReadToEnd();
                aResponse.Close();
                aReader.Close();
            }
            catch (System.Exception ex)
            {
                // Unlike HTML_Get, no line break follows the exception text here.
                theResultString = theResultString + ex.Message;
                return AppErrorCode.APP_Error_Exception;
            }

            // The body is kept as the shared page, as HTML_Get keeps its download.
            theResultString = theResultString + m_HtmlString;

            return AppErrorCode.APP_OK;
        }  // HTML_GetHttps()

        // https requests only
        private static AppErrorCode HTML_GetHttps(ref string theResult)
        {
            Uri aURL;
            WebRequest aRequest;
            WebResponse aResponse;

            // Does the same work as the public overload, but takes the address from m_URL and adds
            // no http prefix.
            theResult = theResult + String.Format("URL={0}\r\n", m_URL);

            aURL = new Uri(m_URL);
            aRequest = HttpWebRequest.Create(aURL);
            aRequest.Credentials = CredentialCache.DefaultCredentials;

            try
            {
                aRequest.Timeout = 10000;
                aResponse = aRequest.GetResponse();
                theResult = theResult + String.Format("Content length is {0}\r\n", aResponse.ContentLength);
                theResult = theResult + String.Format("Content type is {0}\r\n", aResponse.ContentType);

                Stream aStream = aResponse.GetResponseStream();
                StreamReader aReader = new StreamReader(aStream, Encoding.UTF8);

                m_HtmlString = aReader.ReadToEnd();
                aResponse.Close();
                aReader.Close();
            }
            catch (System.Exception ex)
            {
                theResult = theResult + ex.Message;
                return AppErrorCode.APP_Error_Exception;
            }

            theResult = theResult + m_HtmlString;

            return AppErrorCode.APP_OK;
        }  // HTML_GetHttps()


        /* File Load/Save */

        public static AppErrorCode HTML_Load(ref string theResultString)
        {
            // Load an HTML File
            OpenFileDialog aFileDialog = new OpenFileDialog();
            // The filter offers a single entry whose patterns are separated by semicolons.
            aFileDialog.Filter = "HTML File|*.htm;*.html;*.mht";

            // Wait for the dialog to close
            DialogResult aResult = aFileDialog.ShowDialog();

            // Make sure we have the correct filename
            // All other paths return an error
            AppErrorCode aErrorCode;
            // Any result other than OK, including Cancel, returns APP_Error_NoFilename and leaves
            // m_HtmlString unchanged.
            if (aResult == DialogResult.OK)
            {
                aErrorCode = AppErrorCode.APP_OK;

                string aFilename = aFileDialog.FileName;

                // Read the file
                m_HtmlString = File.ReadAllText(aFilename);

                // The file text replaces the stored page and is then appended to the result.
                theResultString = theResultString + m_HtmlString;
            }
            else
            {
                aErrorCode = AppErrorCode.APP_Error_NoFilename;
            }

            return aErrorCode;
        }  // HTML_Load()

        public static AppErrorCode HTML_Save(ref string theResultString)
        {
            // Save an HTML File
            SaveFileDialog aFileDialog = new SaveFileDialog();
            aFileDialog.Filter = "HTML File|*.htm;*.html;*.mht";

            // Wait for the dialog to close
            DialogResult aResult = aFileDialog.ShowDialog();

            // Make sure we have the correct filename
            // All other paths return an error
            AppErrorCode aErrorCode;
            if (aResult == DialogResult.OK)
            {
                aErrorCode = AppErrorCode.APP_OK;

                // Write the file
                string aFilename = aFileDialog.FileName;
                // Overwrites an existing file, and writes an empty file if no page has been loaded
                // yet.
                File.WriteAllText(aFilename, m_HtmlString);
            }
            else
            {
                // Nothing is written when the dialog is cancelled.
                aErrorCode = AppErrorCode.APP_Error_NoFilename;
            }

            return aErrorCode;
        }  // HTML_Save()

    }  // public static class HTML
}  // namespace DradaVan
