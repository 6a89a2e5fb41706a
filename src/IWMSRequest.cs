/*
 * Empty interface that declares nothing, so any class may implement it.
 */
namespace WMS
{
    public interface IWMSRequest
    {
    }
}
