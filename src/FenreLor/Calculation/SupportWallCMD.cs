/*
 * A static class exposing one parameterless static method, ExecuteSupportWallCMD, that returns
 * nothing.
 */
using Autodesk.AutoCAD.Runtime;

namespace FenreLor.Calculation
{
    public static class SupportWallCMD
    {
        public static void ExecuteSupportWallCMD()
        {
        }
    }
}
