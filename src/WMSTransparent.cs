/*
 * Gives the TRANSPARENT request parameter, written as TRUE or FALSE from the flag passed to the
 * constructor.
 */
using GIS.Model;

namespace WMS
{
    public class WMSTransparent : GisParam
    {
        private bool _transparent;
        public WMSTransparent(bool transparent) { _transparent = transparent; }
        public override string Label() => "TRANSPARENT";
        public override string Value() => _transparent ? "TRUE" : "FALSE";
    }
}
