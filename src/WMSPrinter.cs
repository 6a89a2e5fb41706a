/*
 * Static relay to one shared Printer; until _printer is assigned, every message is silently
 * dropped.
 */
using System;

namespace WMS
{
    public class WMSPrinter
    {
        public static Printer _printer;
        public static void Print(string msg)
        {
            if ( _printer == null) return;
            _printer.Print(msg);
        }
        public static void Print(SystemException ex) => Print(ex.ToString());

    }
}
