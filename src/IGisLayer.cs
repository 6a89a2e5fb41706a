using DotSpatial.Projections;
using Library;

namespace GIS.Model
{
    public interface IGisLayer
    {
        string Name { get; }
        /// <summary>
        /// The layer's extent in the given projection; an empty BBox when it has none.
        /// </summary>
        BBox Size(ProjectionInfo projection);
    }
}
