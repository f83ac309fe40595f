/*
 * Creates one shared routed command, Requery, once in the static constructor and binds it to
 * Ctrl+R. The property always returns that same instance.
 */
using WelroNo.UI.Model;
using System.Windows.Input;

namespace WelroNo.UI.View
{
    public class DataCommands
    {
        private static RoutedCommand requery;

        static DataCommands()
        {
            // Define Requery command and register CTRL + R
            InputGestureCollection inputs = new InputGestureCollection();
            inputs.Add(new KeyGesture(Key.R, ModifierKeys.Control, "Ctrl+R"));
            requery = new RoutedCommand("Requery", typeof(DataCommands), inputs);
        }

        public static RoutedCommand Requery { get { return requery; } }

    }
}
