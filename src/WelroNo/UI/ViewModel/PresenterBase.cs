using System;
using System.ComponentModel;
using System.Linq;

namespace WelroNo.UI.ViewModel
{
    public class PresenterBase<T> : Notifier, INotifyPropertyChanged, IDisposable
    {
        private readonly T _view;
        private string _name;

        bool _disposed;
        public T View { get { return _view; } }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public PresenterBase(T view)
        {
            _view = view;
        }
        public PresenterBase(T view, string name)
        {
            _view = view;
            _name = name;
        }


        /// <summary>
        /// This event belongs to PresenterBase itself; raising it uses the OnPropertyChanged below.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }



        /// <summary>
        /// Invoked when this object is being removed from the application
        /// and will be subject to garbage collection.
        /// </summary>
        public void Dispose()
        {
            // The flag is set only after OnDispose returns, so an OnDispose that throws will run
            // again on the next Dispose call.
            if (!_disposed)
            {
                this.OnDispose();
                _disposed = true;
            }
        }

        /// <summary>
        /// Child classes can override this method to perform 
        /// clean-up logic, such as removing event handlers.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// Calls are removed in builds without DEBUG; the body is empty, so no property name is
        /// ever checked.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {



        }

        protected virtual Boolean ThrowOnInvalidPropertyName { get; private set; } = true;


    }
}
