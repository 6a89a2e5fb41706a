namespace WMS
{
    /// <summary>
    /// A map file downloaded from a service.
    /// </summary>
    public class WMS_Map
    {
        public string RasterPath { get; set; }
    }
}
