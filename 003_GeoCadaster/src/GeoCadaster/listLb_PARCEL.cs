using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GeoCadaster
{
    /// <summary>
    /// Holds one parcel from the script: identity, legal area, calculated area, direction and its
    /// ordered boundary points with radii.
    /// </summary>
    public class listLb_PARCEL
    {
        string parcel_ID;
        string parcel_Name;
        double legal_Area;
        double calculated_Area;
        Int16 direction;
        Int16 points_Count;

        /// <summary>
        /// Radius belongs to the boundary edge at this point; the MartrixCacl area derivatives take
        /// R alongside two point coordinates.
        /// </summary>
        private struct structLb_PARCEL_POINT
        {
            public string Point_ID;
            public string Point_Name;
            public double Radius;
        }
        List<structLb_PARCEL_POINT> ListParcel_Points;

        /// <summary>
        /// Every accessor here returns a constant and ignores its argument or value, so this type
        /// stores nothing yet.
        /// </summary>
        public void AddListParcel_Points(string Point_ID, string Point_Name, double Radius)
        {

        }
        public string Point_ID(int i)
        {
            return null;
        }
        public double Radius(int i)
        {
            return 0;
        }
        /// <summary>
        /// Always reports 0, so loops bounded by it never run.
        /// </summary>
        public int ListParcel_Points_Count
        {
            get
            {
                return 0;
            }
        }

        public string Parcel_ID
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        public Int16 Direction
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        public string Parcel_Name
        {
            get
            {
                return null;
            }

            set
            {
            }
        }

        public double Legal_Area
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        public double Calculated_Area
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }
        public Int16 Points_Count
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }
    }
}
