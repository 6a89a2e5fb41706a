/*
 * The VERSION parameter for 1.1.1, written as VERSION=1.1.1 through GisParam.ToString.
 */
namespace WMS
{
    public class WMS_Ver1_1_1 : WMSVersion
    {
        public override string Value() => "1.1.1";
    }
}
