using GIS.Model;
using System.Collections.Generic;
using System.Linq;
using WMS.Model;

namespace WMS
{
    /// <summary>
    /// The STYLES parameter: style names joined by commas, an empty name for a layer's default.
    /// </summary>
    public class WMSStyles : GisParam
    {
        private List<WMSStyle> _styles = new List<WMSStyle>();
        public int Count => _styles.Count;
        public void Add(WMSStyle style) => _styles.Add(style);
        public void Add(string name) => Add(new WMSStyle(name));
        public override string Label() => "STYLES";
        public override string Value() => string.Join(",", _styles.Select(s => s.Name));
    }
}
