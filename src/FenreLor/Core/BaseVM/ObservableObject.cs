/*
 * Base plumbing for view models covering property change notification and a close request.
 * Property setters call SetProperty, which stores a new value and raises PropertyChanged only when
 * Equals finds it different. SetProperty returns whether the value changed. CloseCommand is built
 * on first read, and executing it raises RequestClose so a listening view can close.
 */
using FenreLor.Core.Commands;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using WelroNo.UI;

namespace FenreLor.Core.BaseVM
{

    public abstract class ObservableObject :
        INotifyPropertyChanged
    {
        #region INotifyPropertyChanged 

        /// <summary>
        /// Starting with an empty handler lets OnPropertyChanged invoke the event without a null
        /// check.
        /// </summary>
        public event PropertyChangedEventHandler
            PropertyChanged = delegate { };

        protected virtual void OnPropertyChanged
            (string propName)
        {
            PropertyChanged(this,
                new PropertyChangedEventArgs(propName));
        }
        protected bool SetProperty<T>(
            ref T field, T value, string propName)
        {
            // Equals(object, object) accepts null on either side, so an equal value changes
            // nothing and raises no event.
            if (!Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propName);
                return true;
            }
            else
            return false;
        }

        protected bool SetProperty<T>(
            ref T field, T value,
            Expression<Func<T>> expr)
        {
            if (!Equals(field, value))
            {
                field = value;
                string propName;
                // The name comes from the lambda body: () => Name gives a MemberExpression named
                // "Name". A conversion wraps it in a UnaryExpression whose operand is unwrapped,
                // and any other shape throws after the field is already assigned.
                switch (expr.Body)
                {
                    case MemberExpression me:
                        propName = me.Member.Name;
                        break;
                    case UnaryExpression ue:
                        propName = ((MemberExpression)ue.Operand)
                            .Member.Name;
                        break;
                    default:
                        throw new ArgumentException(
                            $"Invalid expression type: {expr.Body}");
                }
                OnPropertyChanged(propName);
                return true;
            }
            return false;
        }
        #endregion

        #region CloseCommand 
        private RelayCommand? _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                // The command is created on first read and reused afterwards, so every binding
                // gets the same instance.
                if (_closeCommand is null)
                    _closeCommand = new RelayCommand(this.OnCloseCommandExecute);

                return _closeCommand;
            }
        }
        private void OnCloseCommandExecute(object param)
        {
            OnRequestClose();
        }
        public event EventHandler? RequestClose = delegate { };
        private void OnRequestClose()
        {
            if (!(RequestClose is null))
                RequestClose(this, EventArgs.Empty);
        }
        #endregion
    }
}
