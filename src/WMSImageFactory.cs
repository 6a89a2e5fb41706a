/*
 * Maps a MIME format string from capabilities to an image type by substring, checking in a fixed
 * order. The first hit wins, so "image/vnd.jpeg-png" becomes PNG. An unmatched string such as
 * "image/webp" gives null, which the capabilities reader skips.
 */
using System;
using System.Linq;

namespace WMS
{
    public class WMSImageFactory
    {
        public static WMSImage Create(string format)
        {
            WMSImage image = null;
            if (format.Contains("png"))
            {
                image = new WMSPng();
            }
            else if (format.Contains("jpeg"))
            {
                image = new WMSJpeg();
            }
            else if (format.Contains("tiff"))
            {
                image = new WMSTiff();
            }
            else if (format.Contains("bmp"))
            {
                image = new WMSBmp();
            }
            else if (format.Contains("gif"))
            {
                image = new WMSGif();
            }
            else if (format.Contains("svg"))
            {
                image = new WMSSvg();
            }

            return image;
        }
    }
}
