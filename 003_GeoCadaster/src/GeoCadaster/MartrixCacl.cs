using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using MathNet.Numerics.LinearAlgebra;

namespace GeoCadaster
{
    /// <summary>
    /// Builds and solves the least-squares adjustment from the script's measurements and reports
    /// progress through the supplied dialog.
    /// </summary>
    public class MartrixCacl
    {

        /// <summary>
        /// Result-buffer type codes as used by the AutoLISP interface; they tag each value read
        /// from or written to the script.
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
        /// <summary>
        /// RTLB and RTLE open and close a nested list in the buffer.
        /// </summary>
        const int RTLB = 5016;
        const int RTLE = 5017;
        const int RTDOTE = 5018;
        const int RTNIL = 5019;
        const int RTDXF0 = 5020;
        const int RTT = 5021;
        const int RTRESBUF = 5023;
        const int RTMODELESS = 5027;

        /// <summary>
        /// One angle observation at Point_M between Point_From and Point_To.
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
        /// One measured distance between two named points.
        /// </summary>
        struct structLb_DIST
        {
            public string Point_From;
            public string Point_To;
            public double Dist;
        }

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
        /// Fixes the order of unknown coordinates; each point's X and Y column positions in the
        /// design matrices follow this list.
        /// </summary>
        List<structLb_POINT> listX_ARRAGE;
        List<structLb_POINT> listINDEX_POINT_NAMES;
        List<listLb_PARCEL> listPARCELS;

        double const_1;
        double const_2;
        double const_3;

        double relativeE_1;
        double relativeE_2;
        double relativeE_3;

        double delta_DX;
        Int16 iterationsNumber;
        double scalar1;
        double scalar2;
        int calc_option;
        double Area_coff;
        double a1;
        double b1;
        double a2;
        double b2;
        double delta_S_max;

        /// <summary>
        /// Weight matrices per observation group; P combines them for the joint solution.
        /// </summary>
        double[,] P1, P2, P3, P4, P;

        string[] X_arrange;
        double[,] X_0;

        double[,] A1;
        double[] L1;

        double[,] A2;
        double[] L2;

        double[,] A3;
        double[] L3;

        /// <summary>
        /// Parcel area condition rows; L4 is derived from L4o and L4b.
        /// </summary>
        double[,] A4;
        double[] L4o;
        double[] L4b;
        double[] L4;

        double[,] A;
        double[,] L;
        double[,] Segma;



        /// <summary>
        /// Runs on the progress dialog's worker thread; any progress updates must go through its
        /// thread-marshalling setters.
        /// </summary>
        public ResultBuffer MartrixCaclMain(ResultBuffer args, ProgressBarAdjustment pBar)
        {

            return null;
        }

        /// <summary>
        /// Returns 0 regardless of input, so any sizing that relies on it yields empty rows.
        /// </summary>
        int GetNumberRows(int i, TypedValue[] tvArr)
        {
            return 0;
        }

        protected void ReadLispParameters(ResultBuffer args)
        {
        }

        protected void CreateP1()
        {

        }
        protected void CreateP2()
        {

        }
        protected void CreateP3()
        {

        }
        protected void CreateP4()
        {

        }
        protected void CreateP()
        {

        }
        protected void CreateX_arrange()
        {

        }
        protected void CreateX_0()
        {

        }

        protected void CreateA1_L1()
        {

        }

        protected void CreateA23_L23()
        {
        }
        protected void CreateA4()
        {

        }

        /// <summary>
        /// Partial derivatives of the parcel area term with respect to point coordinates; all four
        /// return 0, so area rows contribute nothing.
        /// </summary>
        protected double Calculate_dS_XA(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return 0;
        }
        protected double Calculate_dS_YA(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return 0;
        }

        protected double Calculate_dS_XB(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return 0;
        }
        protected double Calculate_dS_YB(double x_a, double x_b, double y_a, double y_b, double R)
        {
            return 0;
        }

        /// <summary>
        /// Recomputes area misclosures from current coordinates between iterations.
        /// </summary>
        protected void ReCalculate_L4o_L4()
        {

        }

        protected void CreateA()
        {

        }
        protected void CreateL()
        {

        }

        protected void CreateL4o_L4b_L4()
        {

        }

        protected void MatrixCalculate(ProgressBarAdjustment pBar)
        {

        }

        protected void MatrixCalculate_OLD(ProgressBarAdjustment pBar)
        {

        }

        protected void TestInverse()
        {
        }

        protected ResultBuffer CreatOutputList()
        {
            return null;
        }


    }
}
