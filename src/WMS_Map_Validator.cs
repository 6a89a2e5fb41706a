/*
 * Checks a downloaded map file and logs the outcome through extension methods on GisImport_Log.
 * IsValid runs its checks in order and stops at the first failure, so each call logs at most one
 * message. The path must be set, the file must exist, it must not parse as XML, it must load as a
 * bitmap, and it must pass the histogram check.
 */
using GIS.Utils;
using Library;
using System;
using System.Drawing;
using System.Xml;

namespace WMS
{
    public class WMS_Map_Validator
    {
        private WMS_Map _map;
        private GisImport_Log _log;
        public WMS_Map_Validator(WMS_Map map,ref GisImport_Log log) { _map = map; _log = log; }

        public bool IsValid()
        {
            if (string.IsNullOrEmpty(_map.RasterPath))
            {
                _log.MapValidateEmptyPath();
                return false;
            }
            if (System.IO.File.Exists(_map.RasterPath) == false)
            {
                _log.MapValidateFileNoExist(_map.RasterPath);
                return false;
            }

            // A file that parses as XML is taken as an error reply the server sent in place of an
            // image; MapIsError then logs its text.
            if (isError())
            {
                _log.MapIsError(_map);
                return false;
            }
            if (isImage() == false)
            {
                _log.MapIsNotImage();
                return false;
            }
            if(hasValidHistogram() == false)
            {
                _log.MapIsSingleColor();
                return false;
            }
            _log.MapIsValid(_map.RasterPath);
            return true;
        }
        private bool isImage()
        {
            try
            {
                // The bitmap is disposed at once, so the file is not left locked; any load failure
                // counts as not an image.
                using (new Bitmap(_map.RasterPath)) { }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool hasValidHistogram()
        {
            Histogram hist = new Histogram();
            // Passes 1 to HasMoreColors; a false result is logged as a single-colour image.
            return hist.HasMoreColors(_map.RasterPath, 1);
        }
        private bool isError()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(_map.RasterPath);
                return true;
            }
            catch (SystemException)
            {
                return false;
            }
        }
    }

    public static class WMSValidator_Log_Extender
    {
        public static void MapValidateEmptyPath(this GisImport_Log log) => log.Print("MapValidate: Empty path ! ");
        public static void MapValidateFileNoExist(this GisImport_Log log, string path) => log.Print("MapValidate: File no exist ! " + path);
        /// <summary>
        /// Reloads the file to print its text; a failure here is swallowed and nothing is logged.
        /// </summary>
        public static void MapIsError(this GisImport_Log log, WMS_Map map)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(map.RasterPath);
                log.Print("MapValidate: ErrorDownloaded ! " + doc.InnerText);

            }
            catch
            {

            }
        }
        public static void MapIsNotImage(this GisImport_Log log) => log.Print("MapValidate: Map is invalid image ! ");

        public static void MapIsSingleColor(this GisImport_Log log) => log.Print("MapValidate: Map is single color image! ");

        public static void MapIsValid(this GisImport_Log log, string path) => log.Print("MapValidate: valid map dowloaded ! " + path);

    }

}
