// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.Geometry), not the host's code.
namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public Vector3d GetVectorTo(Point3d point) { return new Vector3d(point.X - X, point.Y - Y, point.Z - Z); }
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    /// <summary>
    /// A transform; here only the displacements the add-in makes.
    /// </summary>
    public struct Matrix3d
    {
        Vector3d displacement;

        public static Matrix3d Displacement(Vector3d vector) { return new Matrix3d { displacement = vector }; }

        public static Point3d operator *(Matrix3d m, Point3d p)
        {
            return new Point3d(p.X + m.displacement.X, p.Y + m.displacement.Y, p.Z + m.displacement.Z);
        }
    }
}
