using System;
using System.IO;
using WMS;

namespace GIS.Utils
{
    /// <summary>
    /// Writes each message as one line to the given writer.
    /// </summary>
    public class GisImport_Log : Printer
    {
        private TextWriter _writer;
        public GisImport_Log(TextWriter writer) { _writer = writer; }
        public override void Print(string msg) => _writer.WriteLine(msg);
        public void Exception(Exception ex) => Print(ex);
    }
}
