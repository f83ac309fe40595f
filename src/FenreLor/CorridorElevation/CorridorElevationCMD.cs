using Autodesk.AutoCAD.Runtime;
using FenreLor.CorridorElevation.View;
using FenreLor.CorridorElevation.ViewModel;

namespace FenreLor.CorridorElevation
{
    /// <summary>
    /// Entry point of the Corridor to Elevation command: the dialog over the active drawing.
    /// </summary>
    public class CorridorElevationCMD
    {
        [CommandMethod("CorridorToElevation")]
        public void ExecuteCorridorElevationCMD()
        {
            var viewModel = new MainViewModel();
            var window = new MainView { DataContext = viewModel };
            viewModel.RequestClose += (sender, e) => window.Close();
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalWindow(window);
        }
    }
}
