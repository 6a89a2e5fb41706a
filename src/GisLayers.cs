using DotSpatial.Projections;
using Library;
using System.Collections.Generic;

namespace GIS.Model
{
    /// <summary>
    /// The LAYERS parameter: a group of layers, which may hold groups of its own.
    /// </summary>
    public abstract class GisLayers : GisParam, IGisLayer
    {
        protected List<IGisLayer> _layers = new List<IGisLayer>();

        public string Name { get; protected set; }

        /// <summary>
        /// Throws KeyNotFoundException rather than returning null when no layer at any depth has
        /// that name.
        /// </summary>
        public IGisLayer this[string key]
        {
            get
            {
                foreach (IGisLayer layer in _layers)
                {
                    if (layer.Name == key) return layer;
                    if (layer is GisLayers group && group.Names.Contains(key)) return group[key];
                }

                throw new KeyNotFoundException();
            }
        }

        /// <summary>
        /// The names of every member and of the members of nested groups; unnamed ones are skipped.
        /// </summary>
        public List<string> Names
        {
            get
            {
                List<string> result = new List<string>();
                foreach (IGisLayer layer in _layers)
                {
                    if (!string.IsNullOrEmpty(layer.Name)) result.Add(layer.Name);
                    if (layer is GisLayers group) result.AddRange(group.Names);
                }

                return result;
            }
        }

        public override string Label() => "LAYERS";
        public override string Value() => string.Join(",", Names);

        public BBox Size(ProjectionInfo projection)
        {
            BBox result = new BBox();
            foreach (IGisLayer layer in _layers)
            {
                BBox size = layer.Size(projection);
                if (size.IsNull()) continue;
                result.Add(size.Min);
                result.Add(size.Max);
            }

            return result;
        }
    }
}
