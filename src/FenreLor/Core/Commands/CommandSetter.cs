namespace FenreLor.Core.Commands
{
    /// <summary>
    /// Sends a text to the active document's command line.
    /// </summary>
    public class CommandSetter
    {
        private readonly string _command;

        public CommandSetter(string command)
        {
            _command = command;
        }

        public void SendCommand()
        {
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(_command, true, false, false);
        }
    }
}
