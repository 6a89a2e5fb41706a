using System;

namespace Library
{
    /// <summary>
    /// Extent between a lower (Min) and an upper (Max) corner. IsNull stays true until a side is
    /// set or a corner added.
    /// </summary>
    public class BBox
    {
        public (double X, double Y) Min;
        public (double X, double Y) Max;
        private bool _isNull;

        public BBox() { _isNull = true; }
        public BBox(double minX, double minY, double maxX, double maxY)
        {
            Min = (minX, minY);
            Max = (maxX, maxY);
        }

        public void SetMinX(double x) { Min.X = x; _isNull = false; }
        public void SetMaxX(double x) { Max.X = x; _isNull = false; }
        public void SetMinY(double y) { Min.Y = y; _isNull = false; }
        public void SetMaxY(double y) { Max.Y = y; _isNull = false; }

        /// <summary>
        /// Grows the box to take in the point; an empty box becomes that point.
        /// </summary>
        public void Add((double X, double Y) corner)
        {
            if (_isNull)
            {
                Min = corner;
                Max = corner;
                _isNull = false;
                return;
            }
            Min = (Math.Min(Min.X, corner.X), Math.Min(Min.Y, corner.Y));
            Max = (Math.Max(Max.X, corner.X), Math.Max(Max.Y, corner.Y));
        }

        public bool IsNull() => _isNull;
    }
}
