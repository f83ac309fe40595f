/*
 * Coordinate system and tangent kind enumerations for AutoCAD geometry code.
 */
using System;
using Acap = Autodesk.AutoCAD.ApplicationServices.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using AcGe = Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

namespace GeometryExtensions
{
    public enum CoordSystem { WCS, UCS, DCS, PSDCS }

    /// <summary>
    /// Values are powers of two, so Inner | Outer equals 3 and selects both kinds.
    /// </summary>
    [Flags]
    public enum TangentType
    {
        Inner = 1,
        Outer = 2,
    }
}
