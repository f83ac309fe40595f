/*
 * Adjusts the coordinates of new survey points by weighted least squares and returns them to the
 * calling script, with their standard deviations and the parcel areas. MatrixCalcMain fixes the
 * order of work: ReadLispParameters fills the observation lists from the result buffer,
 * CreateX_arrange and CreateX_0 set up the unknowns and their start values, MatrixCalculate
 * iterates, and CreatOutputList writes the result. Each iteration rebuilds the design blocks A1–A4
 * and the misclosures L1–L4 at the current X_0 through PointXY. CreateA and CreateL stack these
 * blocks, and the normal equations are solved for corrections that are added to X_0. The weight
 * matrix P is built once, before the loop, from the measured values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using MathNet.Numerics.LinearAlgebra;

namespace GeoCadaster
{
    public class MatrixCalc
    {

        /// <summary>
        /// AutoLISP result-buffer type codes, matched against TypedValue.TypeCode when reading the
        /// script's list and used again when writing the output list.
        /// </summary>
        const int RTNONE = 5000;
        const int RTREAL = 5001;
        const int RTPOINT = 5002;
        const int RTSHORT = 5003;
        const int RTANG = 5004;
        const int RTSTR = 5005;
        const int RTENAME = 5006;
        const int RTPICKS = 5007;
        const int RTORINT = 5008;
        const int RT3DPOINT = 5009;
        const int RTLONG = 5010;
        const int RTVOID = 5014;
        const int RTLB = 5016;
        const int RTLE = 5017;
        const int RTDOTE = 5018;
        const int RTNIL = 5019;
        const int RTDXF0 = 5020;
        const int RTT = 5021;
        const int RTRESBUF = 5023;
        const int RTMODELESS = 5027;

        /// <summary>
        /// Measured Ratz and Nitzav of Point_M against the line Point_From→Point_To; each entry
        /// gives one row in A2 and one in A3.
        /// </summary>
        struct structLb_RN
        {
            public string Point_From;
            public string Point_To;
            public string Point_M;
            public double Ratz;
            public double Nitzav;
        }

        /// <summary>
        /// A measured distance between two points; each entry gives one row of A1 and one weight in
        /// P1.
        /// </summary>
        struct structLb_DIST
        {
            public string Point_From;
            public string Point_To;
            public double Dist;
        }

        /// <summary>
        /// A point with its coordinates; for new points, X and Y are the start values copied into
        /// X_0.
        /// </summary>
        struct structLb_POINT
        {
            public string Point_ID;
            public string Point_Name;
            public double X;
            public double Y;
        }

        List<structLb_RN> listLB_RN;
        List<structLb_DIST> listLB_DIST;
        /// <summary>
        /// New points, whose coordinates are the unknowns, in the order that fixes their columns in
        /// X_arrange and their rows in the output.
        /// </summary>
        List<structLb_POINT> listX_ARRAGE;
        /// <summary>
        /// New points first, then the fixed points. PointXY reaches this list only for IDs that are
        /// not unknowns, so in practice only the fixed coordinates are read from here.
        /// </summary>
        List<structLb_POINT> listINDEX_POINT_NAMES;
        /// <summary>
        /// Parcels whose areas join the adjustment as observations when calc_option is 1; their
        /// computed areas are returned in any case.
        /// </summary>
        List<listLb_PARCEL> listPARCELS;

        /// <summary>
        /// Constant and relative parts of the standard deviation for distances, ratz and nitzav, in
        /// that order; see DiagonalWeights.
        /// </summary>
        double const_1;
        double const_2;
        double const_3;

        double relativeE_1;
        double relativeE_2;
        double relativeE_3;

        /// <summary>
        /// Convergence threshold: iterations stop once every correction in dx is smaller than this
        /// in absolute value.
        /// </summary>
        double delta_DX;
        Int16 iterationsNumber;
        double scalar1;
        double scalar2;
        /// <summary>
        /// The value 1 adds the parcel areas (A4, L4, P4) to the adjustment; any other value leaves
        /// them out of A, L and P.
        /// </summary>
        int calc_option;
        /// <summary>
        /// Weight of each parcel-area observation, placed on P4's diagonal as given rather than
        /// derived from a standard deviation.
        /// </summary>
        double Area_coff;
        double a1;
        double b1;
        double a2;
        double b2;
        double delta_S_max;

        /// <summary>
        /// P1–P4 are the diagonal weight blocks for distances, ratz, nitzav and areas; P stacks
        /// them.
        /// </summary>
        double[,] P1, P2, P3, P4, P;

        string[] X_arrange;
        /// <summary>
        /// Column vector of the current coordinates, indexed like X_arrange.
        /// </summary>
        double[,] X_0;

        double[,] A1;
        double[] L1;

        double[,] A2;
        double[] L2;

        double[,] A3;
        double[] L3;

        double[,] A4;
        /// <summary>
        /// Per parcel: the legal area, the computed area, and their difference, which serves as the
        /// area misclosure.
        /// </summary>
        double[] L4o;
        double[] L4b;
        double[] L4;

        double[,] A;
        double[,] L;
        /// <summary>
        /// Covariance of the unknowns; it stays null until an iteration has run.
        /// </summary>
        double[,] Segma;



        /// <summary>
        /// The progress bar's maximum, the first item of the script's list.
        /// </summary>
        int progressMaximum;

        /// <summary>
        /// The calls must run in this order: CreateX_arrange and CreateX_0 need the lists already
        /// read, and the adjustment needs both of them.
        /// </summary>
        public ResultBuffer MatrixCalcMain(ResultBuffer args, ProgressBarAdjustment pBar)
        {
            ReadLispParameters(args);
            CreateX_arrange();
            CreateX_0();
            MatrixCalculate(pBar);
            return CreatOutputList();
        }

        /// <summary>
        /// Counts the rows (sub-lists) of the list that opens at index i; nil or an empty list has
        /// none.
        /// </summary>
        int GetNumberRows(int i, TypedValue[] tvArr)
        {
            // Anything other than an opening bracket, nil included, counts as no rows.
            if (tvArr[i].TypeCode != RTLB)
                return 0;
            int rows = 0;
            int depth = 0;
            // Depth 1 is the list itself and depth 2 its rows, so deeper sub-lists such as a
            // parcel's points are not counted. The scan stops at the list's own closing bracket.
            // Example: ((a) (b (c))) gives 2 rows.
            for (int k = i; k < tvArr.Length; k++)
            {
                if (tvArr[k].TypeCode == RTLB)
                {
                    depth++;
                    if (depth == 2)
                        rows++;
                }
                else if (tvArr[k].TypeCode == RTLE)
                {
                    depth--;
                    if (depth == 0)
                        break;
                }
            }
            return rows;
        }

        /// <summary>
        /// Walks the buffer with one cursor i, shared by the local readers S, D and ReadRows. Each
        /// read advances the cursor by one, so the field order here must match the script's list
        /// exactly.
        /// </summary>
        protected void ReadLispParameters(ResultBuffer args)
        {
            TypedValue[] tv = args.AsArray();
            // The first item is the progress maximum; the parameter list follows it.
            progressMaximum = (int)tv[0].Value;
            int i = 1;
            string S() => Convert.ToString(tv[i++].Value, System.Globalization.CultureInfo.InvariantCulture);
            double D() => Convert.ToDouble(tv[i++].Value, System.Globalization.CultureInfo.InvariantCulture);
            // Reads the list that opens at i, one row (RTLB … RTLE) at a time; nil has no rows.
            void ReadRows(Action readRow)
            {
                // nil is a single item. Otherwise the opening bracket is consumed here and the
                // rows are counted from it.
                if (tv[i++].TypeCode == RTNIL)
                    return;
                int rows = GetNumberRows(i - 1, tv);
                for (int r = 0; r < rows; r++)
                {
                    // Skips each row's opening bracket before readRow and its closing bracket
                    // after it.
                    i++;
                    readRow();
                    i++;
                }
                // Skips the list's closing bracket.
                i++;
            }

            // Skips the opening bracket of the parameter list; the i++ after the parameters skips
            // its closing one.
            i++;
            // Seventeen numbers read in this fixed order; the Int16 and int casts truncate the
            // doubles.
            const_1 = D(); const_2 = D(); const_3 = D();
            relativeE_1 = D(); relativeE_2 = D(); relativeE_3 = D();
            delta_DX = D();
            iterationsNumber = (Int16)D();
            scalar1 = D(); scalar2 = D();
            calc_option = (int)D();
            Area_coff = D();
            a1 = D(); b1 = D(); a2 = D(); b2 = D();
            delta_S_max = D();
            i++;

            listX_ARRAGE = new List<structLb_POINT>();
            ReadRows(() => listX_ARRAGE.Add(new structLb_POINT { Point_ID = S(), Point_Name = S(), X = D(), Y = D() }));
            // Starts as a copy of the new points, and the fixed points are then appended, so one
            // list resolves every ID.
            listINDEX_POINT_NAMES = new List<structLb_POINT>(listX_ARRAGE);
            ReadRows(() => listINDEX_POINT_NAMES.Add(new structLb_POINT { Point_ID = S(), Point_Name = S(), X = D(), Y = D() }));
            listLB_DIST = new List<structLb_DIST>();
            ReadRows(() => listLB_DIST.Add(new structLb_DIST { Point_From = S(), Point_To = S(), Dist = D() }));
            listLB_RN = new List<structLb_RN>();
            ReadRows(() => listLB_RN.Add(new structLb_RN { Point_From = S(), Point_To = S(), Point_M = S(), Ratz = D(), Nitzav = D() }));
            listPARCELS = new List<listLb_PARCEL>();
            ReadRows(() =>
            {
                listLb_PARCEL parcel = new listLb_PARCEL { Parcel_ID = S(), Parcel_Name = S(), Legal_Area = D(), Direction = (Int16)D() };
                // Each parcel row holds its point list right after its four fields; the nested
                // ReadRows reads that list with the same cursor.
                ReadRows(() => parcel.AddListParcel_Points(S(), S(), D()));
                // Points_Count is set once, from the points just read.
                parcel.Points_Count = (Int16)parcel.ListParcel_Points_Count;
                listPARCELS.Add(parcel);
            });
        }

        /// <summary>
        /// Current coordinates of a point, looked up by Point_ID; answers the column of its X among
        /// the unknowns, or -1 for a fixed point.
        /// </summary>
        int PointXY(string pointID, out double x, out double y)
        {
            // Example: new points with IDs 7 and 9 give X_arrange {X7, Y7, X9, Y9}, so ID 9
            // answers column 2, with X_0 rows 2 and 3. New points are found here first, so their
            // adjusted values take precedence over the start values in listINDEX_POINT_NAMES.
            int col = Array.IndexOf(X_arrange, "X" + pointID);
            if (col >= 0)
            {
                x = X_0[col, 0];
                y = X_0[col + 1, 0];
                return col;
            }
            structLb_POINT point = listINDEX_POINT_NAMES.Find(p => p.Point_ID == pointID);
            x = point.X;
            y = point.Y;
            return -1;
        }

        /// <summary>
        /// A diagonal weight matrix: 1/σ² per observation, σ = constant + relative × |value|.
        /// </summary>
        static double[,] DiagonalWeights(List<double> values, double constant, double relative)
        {
            double[,] w = new double[values.Count, values.Count];
            for (int k = 0; k < values.Count; k++)
            {
                // Example: a constant of 0.01, a relative part of 0.0001 and a distance of 100
                // give σ = 0.02 and a weight of 2500.
                double sigma = constant + relative * Math.Abs(values[k]);
                w[k, k] = 1 / (sigma * sigma);
            }
            return w;
        }

        protected void CreateP1()
        {
            P1 = DiagonalWeights(listLB_DIST.ConvertAll(d => d.Dist), const_1, relativeE_1);
        }
        protected void CreateP2()
        {
            P2 = DiagonalWeights(listLB_RN.ConvertAll(r => r.Ratz), const_2, relativeE_2);
        }
        protected void CreateP3()
        {
            P3 = DiagonalWeights(listLB_RN.ConvertAll(r => r.Nitzav), const_3, relativeE_3);
        }
        /// <summary>
        /// Area_coff goes on the diagonal unchanged, one entry per parcel.
        /// </summary>
        protected void CreateP4()
        {
            P4 = new double[listPARCELS.Count, listPARCELS.Count];
            for (int k = 0; k < listPARCELS.Count; k++)
                P4[k, k] = Area_coff;
        }
        /// <summary>
        /// P1, P2, P3 and, when calc_option is 1, P4 on the diagonal, in the order of A's rows.
        /// </summary>
        protected void CreateP()
        {
            List<double[,]> blocks = new List<double[,]> { P1, P2, P3 };
            if (calc_option == 1)
                blocks.Add(P4);
            int n = 0;
            blocks.ForEach(b => n += b.GetLength(0));
            P = new double[n, n];
            int row = 0;
            foreach (double[,] b in blocks)
            {
                // Only the diagonal is copied because every block is diagonal; all other entries
                // of P stay 0.
                for (int r = 0; r < b.GetLength(0); r++)
                    P[row + r, row + r] = b[r, r];
                row += b.GetLength(0);
            }
        }
        /// <summary>
        /// Two unknowns per new point, in input order: "X" + Point_ID, then "Y" + Point_ID.
        /// </summary>
        protected void CreateX_arrange()
        {
            X_arrange = new string[listX_ARRAGE.Count * 2];
            for (int k = 0; k < listX_ARRAGE.Count; k++)
            {
                X_arrange[2 * k] = "X" + listX_ARRAGE[k].Point_ID;
                X_arrange[2 * k + 1] = "Y" + listX_ARRAGE[k].Point_ID;
            }
        }
        /// <summary>
        /// The approximate coordinates; each iteration adds its corrections here.
        /// </summary>
        protected void CreateX_0()
        {
            // Starts from the input coordinates of the new points, interleaved as X, Y in the same
            // way as X_arrange.
            X_0 = new double[listX_ARRAGE.Count * 2, 1];
            for (int k = 0; k < listX_ARRAGE.Count; k++)
            {
                X_0[2 * k, 0] = listX_ARRAGE[k].X;
                X_0[2 * k + 1, 0] = listX_ARRAGE[k].Y;
            }
        }

        /// <summary>
        /// Distances: one row each, L1 = measured − computed.
        /// </summary>
        protected void CreateA1_L1()
        {
            A1 = new double[listLB_DIST.Count, X_arrange.Length];
            L1 = new double[listLB_DIST.Count];
            for (int k = 0; k < listLB_DIST.Count; k++)
            {
                int colA = PointXY(listLB_DIST[k].Point_From, out double xa, out double ya);
                int colB = PointXY(listLB_DIST[k].Point_To, out double xb, out double yb);
                // Example: A (0,0) and B (3,4) give d0 = 5, row entries −0.6 and −0.8 for A, and
                // 0.6 and 0.8 for B. A fixed endpoint has no columns, and only its coordinates
                // enter d0.
                double d0 = Math.Sqrt((xb - xa) * (xb - xa) + (yb - ya) * (yb - ya));
                double cx = (xb - xa) / d0;
                double cy = (yb - ya) / d0;
                if (colA >= 0) { A1[k, colA] = -cx; A1[k, colA + 1] = -cy; }
                if (colB >= 0) { A1[k, colB] = cx; A1[k, colB + 1] = cy; }
                L1[k] = listLB_DIST[k].Dist - d0;
            }
        }

        /// <summary>
        /// Ratz (A2, L2) and nitzav (A3, L3) of Point_M on the line Point_From→Point_To: its
        /// chainage from Point_From and its offset, positive to the right.
        /// </summary>
        protected void CreateA23_L23()
        {
            int n = listLB_RN.Count;
            A2 = new double[n, X_arrange.Length];
            L2 = new double[n];
            A3 = new double[n, X_arrange.Length];
            L3 = new double[n];
            for (int k = 0; k < n; k++)
            {
                int colF = PointXY(listLB_RN[k].Point_From, out double xf, out double yf);
                int colT = PointXY(listLB_RN[k].Point_To, out double xt, out double yt);
                int colM = PointXY(listLB_RN[k].Point_M, out double xm, out double ym);
                // Example: F (0,0), T (10,0) and M (4,−2) give s = 10, e = (1,0), ratz = 4 and
                // nitzav = 2, with M lying to the right of the line.
                double s = Math.Sqrt((xt - xf) * (xt - xf) + (yt - yf) * (yt - yf));
                double ex = (xt - xf) / s, ey = (yt - yf) / s;
                double wx = xm - xf, wy = ym - yf;
                double ratz = wx * ex + wy * ey;
                double nitzav = wx * ey - wy * ex;
                // Derivatives by M and by T; those by F balance them, as a shift moves nothing.
                double[] r = { ex, ey, (wx - ratz * ex) / s, (wy - ratz * ey) / s };
                double[] h = { ey, -ex, (-wy - nitzav * ex) / s, (wx - nitzav * ey) / s };
                // A2 and A3 are arrays, so writing through a updates them directly; += lets a
                // point that fills two roles add both of its shares to its columns.
                foreach (var (a, d) in new[] { (A2, r), (A3, h) })
                {
                    if (colM >= 0) { a[k, colM] += d[0]; a[k, colM + 1] += d[1]; }
                    if (colT >= 0) { a[k, colT] += d[2]; a[k, colT + 1] += d[3]; }
                    if (colF >= 0) { a[k, colF] -= d[0] + d[2]; a[k, colF + 1] -= d[1] + d[3]; }
                }
                L2[k] = listLB_RN[k].Ratz - ratz;
                L3[k] = listLB_RN[k].Nitzav - nitzav;
            }
        }
        /// <summary>
        /// One row per parcel: the derivatives of its area by the unknowns. A clockwise parcel
        /// (direction -1) walks each edge from its end point back to its start.
        /// </summary>
        protected void CreateA4()
        {
            A4 = new double[listPARCELS.Count, X_arrange.Length];
            for (int k = 0; k < listPARCELS.Count; k++)
            {
                listLb_PARCEL parcel = listPARCELS[k];
                for (int j = 0; j < parcel.ListParcel_Points_Count; j++)
                {
                    int colA = PointXY(parcel.Point_ID(j), out double xa, out double ya);
                    // Edge j runs from point j to the next point, with the last wrapping to the
                    // first; its radius is the one stored at point j.
                    int colB = PointXY(parcel.Point_ID((j + 1) % parcel.ListParcel_Points_Count), out double xb, out double yb);
                    double R = parcel.Radius(j);
                    // Swapping the ends matches the Direction factor in ReCalculate_L4o_L4, where
                    // −1 reverses the sign of each polygon term.
                    if (parcel.Direction == -1)
                    {
                        int col = colA; colA = colB; colB = col;
                        double t = xa; xa = xb; xb = t;
                        t = ya; ya = yb; yb = t;
                    }
                    // += sums the contributions of the two edges that meet at each point.
                    if (colA >= 0)
                    {
                        A4[k, colA] += Calculate_dS_XA(xa, xb, ya, yb, R);
                        A4[k, colA + 1] += Calculate_dS_YA(xa, xb, ya, yb, R);
                    }
                    if (colB >= 0)
                    {
                        A4[k, colB] += Calculate_dS_XB(xa, xb, ya, yb, R);
                        A4[k, colB + 1] += Calculate_dS_YB(xa, xb, ya, yb, R);
                    }
                }
            }
        }

        /// <summary>
        /// Partial derivatives of one edge's part of a parcel area, the edge walked from A to B
        /// with the parcel on its left: its share of the polygon, ½(x_a·y_b − x_b·y_a), plus, for
        /// a radius R other than 0, the signed area of the arc's segment over the chord c, whose
        /// derivative by c is c² / (2·√(4R² − c²)).
        /// </summary>
        protected double Calculate_dS_XA(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return y_b / 2 - SegmentSlope(x_a, x_b, y_a, y_b, R) * (x_b - x_a);
        }
        protected double Calculate_dS_YA(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return -x_b / 2 - SegmentSlope(x_a, x_b, y_a, y_b, R) * (y_b - y_a);
        }

        protected double Calculate_dS_XB(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return -y_a / 2 + SegmentSlope(x_a, x_b, y_a, y_b, R) * (x_b - x_a);
        }
        protected double Calculate_dS_YB(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return x_a / 2 + SegmentSlope(x_a, x_b, y_a, y_b, R) * (y_b - y_a);
        }

        /// <summary>
        /// The segment area's derivative by the chord, over the chord, signed as R; 0 for a
        /// straight edge.
        /// </summary>
        static double SegmentSlope(double x_a, double x_b, double y_a, double y_b, double R)
        {
            if (R == 0)
                return 0;
            // The chord must be shorter than 2|R|: at 2|R| the root is 0, and beyond it the root's
            // argument is negative and the result is NaN.
            double c = Math.Sqrt((x_b - x_a) * (x_b - x_a) + (y_b - y_a) * (y_b - y_a));
            return Math.Sign(R) * c / (2 * Math.Sqrt(4 * R * R - c * c));
        }

        protected void ReCalculate_L4o_L4()
        {
            for (int k = 0; k < listPARCELS.Count; k++)
            {
                listLb_PARCEL parcel = listPARCELS[k];
                double area = 0;
                for (int j = 0; j < parcel.ListParcel_Points_Count; j++)
                {
                    PointXY(parcel.Point_ID(j), out double xa, out double ya);
                    PointXY(parcel.Point_ID((j + 1) % parcel.ListParcel_Points_Count), out double xb, out double yb);
                    // Shoelace term, multiplied by Direction so that a clockwise parcel (−1) also
                    // gives a positive area. Example: (0,0), (10,0), (10,10), (0,10) with
                    // Direction 1 sum to 200, so the area is 100.
                    area += parcel.Direction * (xa * yb - xb * ya) / 2;
                    double R = parcel.Radius(j);
                    if (R != 0)
                    {
                        double c = Math.Sqrt((xb - xa) * (xb - xa) + (yb - ya) * (yb - ya));
                        // θ is the arc's central angle, taken from its chord. The segment R²/2·(θ
                        // − sin θ) is added for a positive R and subtracted for a negative R,
                        // whatever the Direction.
                        double theta = 2 * Math.Asin(c / (2 * Math.Abs(R)));
                        area += Math.Sign(R) * R * R / 2 * (theta - Math.Sin(theta));
                    }
                }
                // The computed area is kept on the parcel for the output list; L4 is the legal
                // area minus the computed one.
                parcel.Calculated_Area = area;
                L4o[k] = parcel.Legal_Area;
                L4b[k] = area;
                L4[k] = L4o[k] - L4b[k];
            }
        }

        /// <summary>
        /// A1, A2, A3 and, when calc_option is 1, A4 stacked in that order.
        /// </summary>
        protected void CreateA()
        {
            List<double[,]> blocks = new List<double[,]> { A1, A2, A3 };
            if (calc_option == 1)
                blocks.Add(A4);
            int n = 0;
            blocks.ForEach(b => n += b.GetLength(0));
            A = new double[n, X_arrange.Length];
            int row = 0;
            foreach (double[,] b in blocks)
            {
                for (int r = 0; r < b.GetLength(0); r++)
                    for (int c = 0; c < X_arrange.Length; c++)
                        A[row + r, c] = b[r, c];
                row += b.GetLength(0);
            }
        }
        /// <summary>
        /// L1, L2, L3 and, when calc_option is 1, L4 as one column, in the order of A's rows.
        /// </summary>
        protected void CreateL()
        {
            List<double> all = new List<double>(L1);
            all.AddRange(L2);
            all.AddRange(L3);
            if (calc_option == 1)
                all.AddRange(L4);
            L = new double[all.Count, 1];
            for (int r = 0; r < all.Count; r++)
                L[r, 0] = all[r];
        }

        /// <summary>
        /// Allocates the area vectors once; each later call to ReCalculate_L4o_L4 overwrites them
        /// in place.
        /// </summary>
        protected void CreateL4o_L4b_L4()
        {
            L4o = new double[listPARCELS.Count];
            L4b = new double[listPARCELS.Count];
            L4 = new double[listPARCELS.Count];
            ReCalculate_L4o_L4();
        }

        /// <summary>
        /// Gauss-Newton iterations of the weighted least squares, until the largest correction is
        /// below delta_DX or iterationsNumber iterations have run.
        /// </summary>
        protected void MatrixCalculate(ProgressBarAdjustment pBar)
        {
            // The weights depend only on the measured values, so P is built once; the area vectors
            // must exist before the loop refills them.
            CreateP1();
            CreateP2();
            CreateP3();
            CreateP4();
            CreateP();
            CreateL4o_L4b_L4();
            var build = Matrix<double>.Build;
            Matrix<double> Pm = build.DenseOfArray(P);
            Matrix<double> N = null, dx = null, Am = null, Lm = null;
            for (int iteration = 1; iteration <= iterationsNumber; iteration++)
            {
                // A and L are rebuilt at the current X_0 on each pass; ReCalculate_L4o_L4 must run
                // before CreateL so that L4 uses this pass's areas.
                CreateA1_L1();
                CreateA23_L23();
                CreateA4();
                ReCalculate_L4o_L4();
                CreateA();
                CreateL();
                Am = build.DenseOfArray(A);
                Lm = build.DenseOfArray(L);
                // Normal equations N·dx = AᵀP·L, solved for the corrections.
                N = Am.TransposeThisAndMultiply(Pm * Am);
                dx = N.Solve(Am.TransposeThisAndMultiply(Pm * Lm));
                for (int k = 0; k < X_arrange.Length; k++)
                    X_0[k, 0] += dx[k, 0];

                // Example: iterationsNumber 8, progressMaximum 100 and iteration 3 give percent 37
                // and a bar value of 37; the integer division keeps the value within the bar's
                // maximum.
                int percent = iteration * 100 / iterationsNumber;
                pBar.ProgressBarValue = iteration * progressMaximum / iterationsNumber;
                pBar.LabelText = "מחשב מטריצות  " + percent + "%";
                // With no unknowns dx is empty, DefaultIfEmpty gives 0, and the loop ends after
                // its first pass whenever delta_DX is positive.
                if (dx.Enumerate().Select(Math.Abs).DefaultIfEmpty(0).Max() < delta_DX)
                    break;
            }
            // Recomputes the areas at the final coordinates, since the last pass computed them
            // before adding its corrections.
            ReCalculate_L4o_L4();
            // When iterationsNumber is 0 or less the loop never runs, Segma stays null, and the
            // output gives 0 for each standard deviation.
            if (N == null)
                return;
            // σ0² = vᵀPv over the redundancy, with v = A·dx − L at the last linearisation.
            Matrix<double> v = Am * dx - Lm;
            int redundancy = A.GetLength(0) - X_arrange.Length;
            double sigma0 = redundancy > 0 ? v.TransposeThisAndMultiply(Pm * v)[0, 0] / redundancy : 1;
            // Scaling N⁻¹ by the variance factor gives the covariance of the unknowns;
            // CreatOutputList takes the square roots of its diagonal.
            Segma = (N.Inverse() * sigma0).ToArray();
        }

        protected void MatrixCalculate_OLD(ProgressBarAdjustment pBar)
        {

        }

        protected void TestInverse()
        {
        }

        /// <summary>
        /// (((Point_ID Point_Name X Y σX σY) …) ((parcel_ID parcel_Name Calculated_Area) …)), the
        /// new points in input order.
        /// </summary>
        protected ResultBuffer CreatOutputList()
        {
            ResultBuffer rb = new ResultBuffer();
            // The outer list wraps two sub-lists: the points first, then the parcels.
            rb.Add(new TypedValue(RTLB));
            rb.Add(new TypedValue(RTLB));
            // Standard deviations come from Segma's diagonal at rows 2k and 2k+1, the same
            // positions as X and Y in X_0.
            for (int k = 0; k < listX_ARRAGE.Count; k++)
            {
                rb.Add(new TypedValue(RTLB));
                rb.Add(new TypedValue(RTSTR, listX_ARRAGE[k].Point_ID));
                rb.Add(new TypedValue(RTSTR, listX_ARRAGE[k].Point_Name));
                rb.Add(new TypedValue(RTREAL, X_0[2 * k, 0]));
                rb.Add(new TypedValue(RTREAL, X_0[2 * k + 1, 0]));
                rb.Add(new TypedValue(RTREAL, Segma == null ? 0 : Math.Sqrt(Segma[2 * k, 2 * k])));
                rb.Add(new TypedValue(RTREAL, Segma == null ? 0 : Math.Sqrt(Segma[2 * k + 1, 2 * k + 1])));
                rb.Add(new TypedValue(RTLE));
            }
            rb.Add(new TypedValue(RTLE));
            rb.Add(new TypedValue(RTLB));
            // Every parcel is listed with its last computed area, whether or not calc_option put
            // the areas into the adjustment.
            foreach (listLb_PARCEL parcel in listPARCELS)
            {
                rb.Add(new TypedValue(RTLB));
                rb.Add(new TypedValue(RTSTR, parcel.Parcel_ID));
                rb.Add(new TypedValue(RTSTR, parcel.Parcel_Name));
                rb.Add(new TypedValue(RTREAL, parcel.Calculated_Area));
                rb.Add(new TypedValue(RTLE));
            }
            rb.Add(new TypedValue(RTLE));
            rb.Add(new TypedValue(RTLE));
            return rb;
        }


    }
}
