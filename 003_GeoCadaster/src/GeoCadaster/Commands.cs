using System.Windows.Forms;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using System.Data.SqlClient;

using MathNet.Numerics.LinearAlgebra;


namespace GeoCadaster
{
    public class Commands
    {

        /// <summary>
        /// Entry point callable from the script by this name; returning null gives the script nil.
        /// </summary>
        [LispFunction("GeoCadasterCalculateLists")]
        public ResultBuffer hwList(ResultBuffer args)
        {
            return null;
        }
    }
}
