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
        /// Entry point callable from the script by this name: the adjustment runs behind a modal
        /// progress dialog, and its output list goes back to the script.
        /// </summary>
        [LispFunction("GeoCadasterCalculateLists")]
        public ResultBuffer CalculateLists(ResultBuffer args)
        {
            ProgressBarAdjustment pBar = new ProgressBarAdjustment(args);
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(pBar);
            return pBar.argsOut;
        }
    }
}
