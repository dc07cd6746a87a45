using System;
using System.Net;
using System.Threading;

namespace DAPFormWebAgent
{
    /// <summary>
    /// Sends one usage-tracking pixel: an HTTP GET of the pixel URL, made on a pool thread with a
    /// short timeout. The constructor takes what DAPForm.FireEventTrackingPixelInThread formatted:
    /// either a full http(s) URL, sent as it is, or an event label, which is put into the pixel
    /// URL by DAPForm.ReturnFormattedPixelURL. Nothing is reported back; when no server answers the
    /// request just fails quietly.
    /// </summary>
    public class DAPFormWebAgent
    {
        private const int TimeoutMilliseconds = 3000;

        public DAPFormWebAgent(string formattedPixel)
        {
            if (string.IsNullOrEmpty(formattedPixel))
            {
                return;
            }
            Uri uri;
            string url = Uri.TryCreate(formattedPixel, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                ? formattedPixel
                : DiskAnalyzerPro.DAPForm.ReturnFormattedPixelURL(Uri.EscapeDataString(formattedPixel));
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(delegate { Send(url); });
        }

        private static void Send(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = TimeoutMilliseconds;
                request.ReadWriteTimeout = TimeoutMilliseconds;
                using (WebResponse response = request.GetResponse())
                {
                }
            }
            catch (Exception)
            {
                // No server or a refused pixel is normal; the event is simply dropped.
            }
        }
    }
}
