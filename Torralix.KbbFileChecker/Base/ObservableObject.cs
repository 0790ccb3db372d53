using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Torralix.KbbFileChecker.Base
{
    /// <summary>
    /// Base of the view models: sets a backing field and raises PropertyChanged for the property
    /// named by the expression, e.g. () => KbbPartnerFilePath.
    /// </summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetAndNotify<T>(ref T field, T value, Expression<Func<T>> property)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
        }
    }
}
