/*
 * Empty interface that declares no members for its implementers to provide.
 */
namespace GIS.Model
{
    public interface IGisRequest
    {
    }
}
