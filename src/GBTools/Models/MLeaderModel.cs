/*
 * Enumerations naming two polygon point queries and possible polygon validation outcomes.
 */
using GeometryExtensions;

namespace GBTools.Models
{
    public enum MethodName
    {
        IsPointInsidePolygon,
        GetPointInsidePolygon
    }

    public enum PolygonValidateResult
    {
        OK,
        DuplicateVertices,
        SelfIntersection,
        /// <summary>
        /// A separate value, not a flag combination.
        /// </summary>
        BothDuplicateAndIntersection
    }
}
