/*
 * Fetches web resources for designer controls through one shared WebClient and writes each result
 * into the control that asked for it. Initialize builds the client, sets an optional proxy and
 * credentials from the controller's AdditionalInformation array, and registers
 * DownloadCompletedMethod as the completion callback; it has to run before GetImage or GetText,
 * which use the client without a null check. The callback dispatches on the type of the request
 * state: an SCImage gets a resized bitmap or drawn fallback text, and an SCTextfield gets decoded
 * text or the fallback text. Shutdown disposes the client on a separate thread.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace scdesigner
{
    public class SCDeviceProtocolWebResource : SCDeviceProtocol
    {
        /// <summary>
        /// One client serves all requests; DisposeWebClient sets it to null, and ProcessOutput
        /// checks for that before it issues a request.
        /// </summary>
        WebClient WebClient = null;
        /// <summary>
        /// UserState is the object given as the request's state (the control for GetImage and
        /// GetText, null for ProcessOutput), and AlternateText is the text shown when the download
        /// fails.
        /// </summary>
        public delegate void DownloadCompleted(bool Cancelled, object UserState, byte[] Result, string AlternateText);
        public DownloadCompleted DownloadCompletedDelegate = null;

        public override void Initialize()
        {
            //workaround for proxy username and password, setting the Connection.Controller.AdditionalInformation
            this.WebClient = new WebClient();
            if (Connection.Controller.AdditionalInformation != null)
            {
                // A proxy is set only when both the host at index 0 and the port at index 1 are
                // present; index 1 must hold a boxed int or the cast throws.
                if (Connection.Controller.AdditionalInformation[0] != null && Connection.Controller.AdditionalInformation[1] != null)
                {
                    this.WebClient.Proxy = new System.Net.WebProxy((string)Connection.Controller.AdditionalInformation[0], (int)Connection.Controller.AdditionalInformation[1]);
                }
                // Entries 2 and 3 are read together as user name and password, so an array with
                // more than two entries needs at least four.
                if (Connection.Controller.AdditionalInformation.Length > 2)
                {
                    this.WebClient.Credentials = new System.Net.NetworkCredential((string)Connection.Controller.AdditionalInformation[2], (string)Connection.Controller.AdditionalInformation[3]);
                }
            }

            DownloadCompletedDelegate = new DownloadCompleted(DownloadCompletedMethod);
            // The callback is attached before Connected is set, so completions of the very first
            // request already reach the dispatcher.
            this.WebClient.DownloadCompletedCallback = DownloadCompletedDelegate;
            Connection.Connected = true;
        }

        

        /// <summary>
        /// The match is on the exact runtime type, so subclasses of SCImage or SCTextfield and a
        /// null state, as ProcessOutput sends, are ignored.
        /// </summary>
        private void DownloadCompletedMethod(bool Cancelled, object UserState, byte[] Result, string AlternateText)
        {
            if (UserState != null)
            {
                if (UserState.GetType() == typeof(SCImage))
                {
                    FinalizeGetImage(Cancelled, UserState, Result, AlternateText);
                }
                else if (UserState.GetType() == typeof(SCTextfield))
                {
                    FinalizeGetText(Cancelled, UserState, Result, AlternateText);
                }
            }
        }

        /// <summary>
        /// Result is decoded with Encoding.Default. Cancellation, a null Result or a decoding error
        /// all leave AlternateText in the field, and if even that assignment throws, the outer
        /// handler tries empty text.
        /// </summary>
        private void FinalizeGetText(bool Cancelled, object UserState, byte[] Result, string AlternateText)
        {
            try
            {
                if (!Cancelled && Result != null)
                {
                    try
                    {
                        ((SCTextfield)UserState).Text = Encoding.Default.GetString(Result);
                    }
                    catch (Exception)
                    {
                        ((SCTextfield)UserState).Text = AlternateText; 
                    }
                }
                else
                {
                    ((SCTextfield)UserState).Text = AlternateText;
                }
            }
            catch (Exception)
            {
                if (UserState != null)
                    ((SCTextfield)UserState).Text = "";
            }
        }
        /// <summary>
        /// Replaces the control's Background with the downloaded image scaled to the control's
        /// Width and Height. Cancellation or a null Result is turned into an exception so that
        /// every failure takes the same catch path. That path draws AlternateText on a blank bitmap
        /// of the same size, and leaves Background null if drawing fails too.
        /// </summary>
        private static void FinalizeGetImage(bool Cancelled, object UserState, byte[] Result, string AlternateText)
        {
            try
            {
                if (!Cancelled && Result != null)
                {
                    using (MemoryStream ms = new MemoryStream(Result))
                    {
                        ms.Position = 0;

                        // The old bitmap is disposed before decoding starts, so if decoding
                        // throws, the catch path finds Background already null and draws the
                        // fallback.
                        if (((SCImage)UserState).Background != null)
                        {
                            ((SCImage)UserState).Background.Dispose();
                            ((SCImage)UserState).Background = null;
                        }

                        // A GDI+ bitmap built from a stream needs that stream to stay open, so the
                        // decoded temporary is copied into a new, resized Bitmap that no longer
                        // depends on the stream disposed just after.
                        using (Image tmp_image = new Bitmap(ms))
                        {
                            ((SCImage)UserState).Background = new Bitmap(tmp_image, ((SCImage)UserState).Width, ((SCImage)UserState).Height);
                        }
                    }
                    ((SCImage)UserState).Invalidate();
                }
                else
                {
                    throw new Exception("");
                }
            }
            catch (Exception)
            {
                if (UserState != null && UserState.GetType() == typeof(SCImage))
                {
                    try
                    {
                        if (((SCImage)UserState).Background != null)
                        {
                            ((SCImage)UserState).Background.Dispose();
                            ((SCImage)UserState).Background = null;
                        }
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        ((SCImage)UserState).Background = new Bitmap(((SCImage)UserState).Width, ((SCImage)UserState).Height);
                        // The fallback text is centered both horizontally and vertically on the
                        // blank bitmap.
                        SCDesigner.GraphicsGenerator.PrintText(((SCImage)UserState).Background, AlternateText, (SCImage)UserState, StringAlignment.Center, StringAlignment.Center);
                        ((SCImage)UserState).Invalidate();
                    }
                    catch (Exception)
                    {
                        ((SCImage)UserState).Background = null;
                        ((SCImage)UserState).Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Outgoing bytes are read as ASCII. A command starting with SendHTTPRequest fires a
        /// download of the text after the first space, so for "SendHTTPRequest X" it requests X.
        /// With no space, IndexOf returns -1 and the whole string becomes the URL. The state is
        /// null, so the callback discards the response, and the bytes are returned unchanged either
        /// way.
        /// </summary>
        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            string str_out = Encoding.ASCII.GetString(bytes_out, 0, bytes_out.Length);
            if (str_out.StartsWith("SendHTTPRequest") && this.WebClient != null)
            {
                this.WebClient.DownloadDataAsync(new Uri(str_out.Substring(str_out.IndexOf(" ") + 1)), null, SCDesigner.RM.GetString("ERROR"));
            }
            return bytes_out;
        }

        /// <summary>
        /// A request made while the client is busy is dropped without notice, and the image keeps
        /// its current background.
        /// </summary>
        public void GetImage(string url, SCImage img, string alternate_text)
        {
            if (!this.WebClient.IsBusy)
            {
                this.WebClient.DownloadDataAsync(new Uri(url), img, alternate_text);
            }
        }

        /// <summary>
        /// As with GetImage, a request made while the client is busy is dropped and the text stays
        /// as it is.
        /// </summary>
        public void GetText(string url, SCTextfield txt, string alternate_text)
        {
            if (!this.WebClient.IsBusy)
            {
                this.WebClient.DownloadDataAsync(new Uri(url), txt, alternate_text);
            }
        }

        public override void ProcessInput(byte[] bytes_out)
        {
        }

        public override void Shutdown()
        {
            // Disposal runs on a new thread, so Shutdown returns without waiting for the pending
            // request to be cancelled.
            new System.Threading.Thread(new System.Threading.ThreadStart(DisposeWebClient)).Start();
        }

        /// <summary>
        /// Cancels the pending request before disposing the client and swallows exceptions from
        /// either step. It always clears the field afterwards, which stops ProcessOutput from
        /// issuing further requests.
        /// </summary>
        private void DisposeWebClient()
        {
            if (this.WebClient != null)
            {
                try
                {
                    this.WebClient.CancelRequest();
                    this.WebClient.Dispose();
                }
                catch (Exception)
                { }
                this.WebClient = null;
            }
        }

    }
}
