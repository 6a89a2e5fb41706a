/*
 * The VERSION parameter for 1.3.0, written as VERSION=1.3.0 through GisParam.ToString.
 */
namespace WMS
{
    public class WMS_Ver1_3_0 : WMSVersion
    {
        public override string Value() => "1.3.0";
    }
}
