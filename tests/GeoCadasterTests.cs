/*
 * Runs the cadastral adjustment on a small survey of two fixed and two new points, read from an
 * AutoLISP-style list. Each run flattens the result buffer by dropping list markers. Points then
 * come out six values each, from index 0, and parcels three values each, from index 12, with the
 * area third. The tests check adjusted coordinates and parcel areas, that area conditions are used
 * only when the calculation option is 1, and that arc edges add their circular segment. They also
 * check the arc derivatives against a hand-worked case and that a wrong first item is refused.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using GeoCadaster;
using Xunit;

public class GeoCadasterTests
{
    // Fixed F1 (1000 1000), F2 (1100 1000); new N1 (1100 1080), N2 (1000 1080), given roughly.
    const string Survey =
        "100 (0.01 0.01 0.01 0.00001 0.00001 0.00001 0.00001 10 1 1 {0} 1 0 0 0 0 0) " +
        "((\"N1\" \"N1\" 1102.0 1077.0) (\"N2\" \"N2\" 998.0 1083.0)) " +
        "((\"F1\" \"F1\" 1000.0 1000.0) (\"F2\" \"F2\" 1100.0 1000.0)) " +
        "((\"F1\" \"N1\" 128.062484748657) (\"F2\" \"N1\" 80.0) (\"F1\" \"N2\" 80.0) (\"F2\" \"N2\" 128.062484748657) (\"N1\" \"N2\" 100.0)) " +
        "((\"F1\" \"F2\" \"N1\" 100.0 -80.0) (\"F1\" \"F2\" \"N2\" 0.0 -80.0)) " +
        "({1})";
    /// <summary>
    /// The {0} slot is the parcel's area condition; F1, F2, N1 and N2 form a 100 × 80 rectangle of
    /// area 8000.
    /// </summary>
    const string Parcel = "(\"P1\" \"Parcel 1\" {0} 1 ((\"F1\" \"F1\" 0) (\"F2\" \"F2\" 0) (\"N1\" \"N1\" 0) (\"N2\" \"N2\" 0)))";
    // Clockwise, with an arc of radius 50·√2 bulging out below F2→F1: 8000 + 2500(π/2 − 1).
    const string ArcParcel = "(\"P2\" \"Arc\" 0.0 -1 ((\"F1\" \"F1\" 0) (\"N2\" \"N2\" 0) (\"N1\" \"N1\" 0) (\"F2\" \"F2\" 70.71067811865476)))";

    /// <summary>
    /// The calculation option fills {0} of Survey and the parcel lists fill {1}.
    /// </summary>
    static object[] Run(int calcOption, string parcels)
    {
        ResultBuffer output = new Commands().CalculateLists(Program.Read(string.Format(Survey, calcOption, parcels)));
        return output.AsArray().Where(t => t.TypeCode != (int)LispDataType.ListBegin && t.TypeCode != (int)LispDataType.ListEnd).Select(t => t.Value).ToArray();
    }

    [Fact]
    public void CalculateLists_AdjustsPointsAndAreasBehindTheDialog()
    {
        object[] v = Run(1, string.Format(Parcel, "8000.0"));
        Assert.Equal(new object[] { "N1", "N1" }, v.Take(2));
        Assert.Equal(1100, (double)v[2], 4);
        Assert.Equal(1080, (double)v[3], 4);
        Assert.Equal("N2", v[6]);
        Assert.Equal(1000, (double)v[8], 4);
        Assert.Equal(1080, (double)v[9], 4);
        Assert.Equal(new object[] { "P1", "Parcel 1" }, v.Skip(12).Take(2));
        Assert.Equal(8000, (double)v[14], 3);
    }

    [Fact]
    public void AreaConditions_JoinOnlyWithCalcOption1_AndArcsAddTheirSegment()
    {
        // With option 0, the 9000 condition is left out, so the rectangle still adjusts to 8000.
        // The arc parcel adds a segment: chord 100, R² = 5000, central angle π/2, giving R²(π/2 −
        // 1)/2 = 2500(π/2 − 1).
        object[] left = Run(0, string.Format(Parcel, "9000.0") + " " + ArcParcel);
        Assert.Equal(1100, (double)left[2], 4);
        Assert.Equal(1080, (double)left[9], 4);
        Assert.Equal(8000, (double)left[14], 3);
        Assert.Equal(8000 + 2500 * (Math.PI / 2 - 1), (double)left[17], 3);

        // With option 1, the 9000 condition is joined to the observations and pulls N1 off its
        // surveyed y of 1080.
        object[] joined = Run(1, string.Format(Parcel, "9000.0"));
        Assert.True(Math.Abs((double)joined[3] - 1080) > 1e-3);
    }

    /// <summary>
    /// Exposes MatrixCalc's protected partial derivatives of an edge's area term with respect to
    /// both end coordinates.
    /// </summary>
    class Edge : MatrixCalc
    {
        public double[] Derivatives(double xa, double xb, double ya, double yb, double r) => new[]
        {
            Calculate_dS_XA(xa, xb, ya, yb, r), Calculate_dS_YA(xa, xb, ya, yb, r),
            Calculate_dS_XB(xa, xb, ya, yb, r), Calculate_dS_YB(xa, xb, ya, yb, r),
        };
    }

    [Fact]
    public void EdgeDerivatives_MatchAHandWorkedArc()
    {
        // Chord (0 0)→(2 0), R = √2: ½-shoelace terms (0, −1, 0, 0) plus the segment's
        // c²/(2√(4R²−c²)) = 1 times ∂c (−1, 0, 1, 0).
        Assert.Equal(new[] { -1.0, -1.0, 1.0, 0.0 }, new Edge().Derivatives(0, 2, 0, 0, Math.Sqrt(2)).Select(d => Math.Round(d, 9)));
        // A radius of 0 leaves only the shoelace terms, with no segment part.
        Assert.Equal(new[] { 0.0, -1.0, 0.0, 0.0 }, new Edge().Derivatives(0, 2, 0, 0, 0));
    }

    [Fact]
    public void FirstItemThatIsNotAnInt_IsRefused()
    {
        // The first item must be an integer; a double here is refused with InvalidCastException.
        Assert.Throws<InvalidCastException>(() => new Commands().CalculateLists(new ResultBuffer(new TypedValue((int)LispDataType.Double, 100.0))));
    }
}
