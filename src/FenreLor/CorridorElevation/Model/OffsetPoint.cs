namespace FenreLor.CorridorElevation.Model
{
    /// <summary>
    /// A subassembly point in its section: station, offset and elevation.
    /// </summary>
    public class OffsetPoint
    {
        public OffsetPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}
