/*
 * Holds one parcel as read from the script: its ID and name, legal area, direction and boundary
 * points, plus the area the adjustment computes for it. MatrixCalc reads each boundary point's ID
 * and radius by index, walking from point i to point i+1 and from the last point back to the
 * first. MatrixCalc also writes Calculated_Area each time it recalculates the areas.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GeoCadaster
{
    public class listLb_PARCEL
    {
        string parcel_ID;
        string parcel_Name;
        double legal_Area;
        double calculated_Area;
        Int16 direction;
        Int16 points_Count;

        /// <summary>
        /// Radius belongs to the boundary edge at this point; the MatrixCalc area derivatives take
        /// R alongside two point coordinates.
        /// </summary>
        private struct structLb_PARCEL_POINT
        {
            public string Point_ID;
            public string Point_Name;
            /// <summary>
            /// 0 marks a straight edge; the sign decides whether the arc's segment is added to or
            /// subtracted from the parcel area.
            /// </summary>
            public double Radius;
        }
        /// <summary>
        /// Created on the first AddListParcel_Points call, so it stays null for a parcel with no
        /// points.
        /// </summary>
        List<structLb_PARCEL_POINT> ListParcel_Points;

        public void AddListParcel_Points(string Point_ID, string Point_Name, double Radius)
        {
            if (ListParcel_Points == null)
                ListParcel_Points = new List<structLb_PARCEL_POINT>();
            ListParcel_Points.Add(new structLb_PARCEL_POINT { Point_ID = Point_ID, Point_Name = Point_Name, Radius = Radius });
        }
        public string Point_ID(int i)
        {
            // The index must be below ListParcel_Points_Count.
            return ListParcel_Points[i].Point_ID;
        }
        public double Radius(int i)
        {
            return ListParcel_Points[i].Radius;
        }
        /// <summary>
        /// The number of boundary points added so far.
        /// </summary>
        public int ListParcel_Points_Count
        {
            get
            {
                return ListParcel_Points == null ? 0 : ListParcel_Points.Count;
            }
        }

        public string Parcel_ID
        {
            get
            {
                return parcel_ID;
            }

            set
            {
                parcel_ID = value;
            }
        }
        /// <summary>
        /// MatrixCalc multiplies each polygon term by this value, so 1 suits counter-clockwise
        /// points and −1 clockwise ones; −1 also reverses each edge in the area derivatives.
        /// </summary>
        public Int16 Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }

        public string Parcel_Name
        {
            get
            {
                return parcel_Name;
            }

            set
            {
                parcel_Name = value;
            }
        }

        public double Legal_Area
        {
            get
            {
                return legal_Area;
            }

            set
            {
                legal_Area = value;
            }
        }

        /// <summary>
        /// Set by MatrixCalc on each area recalculation; the last value goes into the output list.
        /// </summary>
        public double Calculated_Area
        {
            get
            {
                return calculated_Area;
            }

            set
            {
                calculated_Area = value;
            }
        }
        /// <summary>
        /// Stored separately and set once after the points are read; unlike
        /// ListParcel_Points_Count, it does not change when more points are added later.
        /// </summary>
        public Int16 Points_Count
        {
            get
            {
                return points_Count;
            }

            set
            {
                points_Count = value;
            }
        }
    }
}
