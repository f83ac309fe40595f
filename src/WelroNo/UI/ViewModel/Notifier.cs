/*
 * Nests a serializable abstract base whose OnPropertyChanged raises PropertyChanged. The event's
 * backing field is marked NonSerialized, so subscribers are left out when an instance is
 * serialized.
 */
using System;
using System.ComponentModel;

namespace WelroNo.UI.ViewModel
{
    public class Notifier
    {
        [Serializable]
        public abstract class Notifier2 : INotifyPropertyChanged
        {
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
