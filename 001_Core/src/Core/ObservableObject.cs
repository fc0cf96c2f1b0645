/*
 * Provides property-change notification for view models through INotifyPropertyChanged.
 * SetProperty writes a backing field only when the value differs and then raises PropertyChanged,
 * and it returns whether a change happened. The overloads that take an expression turn a lambda
 * such as () => Title into the name "Title", so callers can avoid writing the name as a string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

namespace Core
{
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        protected ObservableObject()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged (new PropertyChangedEventArgs (propertyName));
        }

        protected virtual void NotifyPropertyChanged<T>(Expression <Func<T>> propertyExpression)
        {
            string propertyName = GetPropertyName (propertyExpression);
            OnPropertyChanged (new PropertyChangedEventArgs (propertyName));
        }

        protected virtual void OnPropertyChanged (PropertyChangedEventArgs e)
        {
            // Copying the event to a local first means a handler that unsubscribes between the
            // null check and the call cannot leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null) {
                handler (this, e);
            }
        }

        protected bool SetProperty<T>(ref T storage, T value, Expression<Func <T>> propertyExpression)
        {
            string propertyName = GetPropertyName (propertyExpression);
            return SetProperty<T> (ref storage, value, propertyName);
        }

        protected bool SetProperty<T> (ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values skip both the assignment and the event and return false, so callers can
            // use the result to skip dependent work.
            if (EqualityComparer<T>.Default.Equals (storage, value))
                return false;

            storage = value;
            NotifyPropertyChanged (propertyName);
            return true;
        }

        string GetPropertyName<T> (Expression<Func <T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException ("propertyExpression");

            // Only a lambda whose body is a direct member access is accepted; any other body shape
            // throws before the cast below.
            if (propertyExpression.Body.NodeType != ExpressionType.MemberAccess)
                throw new ArgumentException ("Should be a member access lambda expression", "propertyExpression");

            MemberExpression body = (MemberExpression)propertyExpression.Body;

            // Only the last member's own name is returned, so () => A.B yields "B", not "A.B".
            return body.Member.Name;
        }
    }
}
