/*
 * Holds one style name, set in the constructor and read-only afterwards.
 */
namespace WMS.Model
{
    public class WMSStyle
    {
        public string Name { get; }
        public WMSStyle(string name) { Name = name; }
    }
}
