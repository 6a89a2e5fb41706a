using GIS.Model;

namespace WMS.Model
{
    /// <summary>
    /// A group layer of a capabilities document, holding its sub-layers in document order.
    /// </summary>
    public class WMSLayers : GisLayers
    {
        private string _title;
        public WMSStyles Styles { get; set; }
        public int Count => _layers.Count;
        public void Add(IGisLayer layer) => _layers.Add(layer);
        public void SetName(string name) => Name = name;
        public void SetTitle(string title) => _title = title;
    }
}
