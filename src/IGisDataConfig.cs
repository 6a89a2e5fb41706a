namespace GIS.Model
{
    /// <summary>
    /// What a capabilities reader loads; WMSCapabilities for a WMS service.
    /// </summary>
    public interface IGisDataConfig
    {
    }
}
