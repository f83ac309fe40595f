using System;
using System.ComponentModel;
using System.Linq;

namespace WelroNo.UI.ViewModel
{
    /// <summary>
    /// Shared base for view models: change notification plus a Dispose that runs OnDispose at most
    /// once.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private String _displayName;
        private Boolean _disposed;
        protected ViewModelBase()
        {

        }

        public virtual string DisplayName
        {
            get { return _displayName; }
            protected set { _displayName = value; }
        }


        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {

        }

        protected virtual bool ThrowOnInvalidPropertyName { get; private set; } = true;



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
            // Dispose can be called more than once; OnDispose runs only on the first successful
            // call, and no finalizer is involved.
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
    }
}
