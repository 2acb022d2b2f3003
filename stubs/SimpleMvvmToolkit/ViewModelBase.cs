// Stand-in for SimpleMvvmToolkit-WPF's ViewModelBase<TViewModel>, which NuGet does not serve here:
// only the change notification that PDF Splitter uses.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace SimpleMvvmToolkit
{
    public abstract class ViewModelBase<TViewModel> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Protected member functions

        protected void NotifyPropertyChanged<TResult>(Expression<Func<TViewModel, TResult>> property)
        {
            var propertyName = ((MemberExpression) property.Body).Member.Name;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
