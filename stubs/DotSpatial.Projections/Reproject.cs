// Stand-in for DotSpatial.Projections, which no registry here serves: ProjNET transforms the
// points.
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public static class Reproject
    {
        /// <summary>
        /// Transforms numPoints points in place, from the point at startIndex on. xy holds x and y
        /// of each point in turn; z, when not null, one height a point.
        /// </summary>
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest,
            int startIndex, int numPoints)
        {
            MathTransform transform = new CoordinateTransformationFactory()
                .CreateFromCoordinateSystems(source.CoordinateSystem, dest.CoordinateSystem).MathTransform;
            for (int i = startIndex; i < startIndex + numPoints; i++)
            {
                double height = z == null ? 0 : z[i];
                transform.Transform(ref xy[2 * i], ref xy[2 * i + 1], ref height);
                if (z != null) z[i] = height;
            }
        }
    }
}
