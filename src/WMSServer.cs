namespace WMS
{
    /// <summary>
    /// The service address that a request starts with.
    /// </summary>
    public class WMSServer
    {
        private string _address;
        public WMSServer(string address) { _address = address; }
        public override string ToString() => _address;
    }
}
