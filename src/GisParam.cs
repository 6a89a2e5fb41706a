namespace GIS.Model
{
    /// <summary>
    /// One request parameter, written as Label()=Value().
    /// </summary>
    public abstract class GisParam
    {
        public abstract string Label();
        public abstract string Value();
        public override string ToString() => Label() + "=" + Value();
    }
}
