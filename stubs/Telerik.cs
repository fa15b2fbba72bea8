// Stand-in for the two view-model helpers that the view models take from Telerik.Windows.Controls.
namespace Telerik.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// Base of the view models: announces property changes to the page's bindings.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A command over an action; it can always run, and tells its bindings when to ask again.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;

        public DelegateCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this.execute(parameter);
        }

        public void InvalidateCanExecute()
        {
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
