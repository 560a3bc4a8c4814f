/*
 * Holds a single object in the Context dependency property, so XAML can bind a value into it and
 * refer to the instance elsewhere. CreateInstanceCore supplies the new instance that Freezable
 * cloning requires.
 */
using System.Windows;

namespace SportsDataInterface.Presentation.Common.Extensions
{
    public class FreezableDataContext : Freezable
    {
        public static readonly DependencyProperty ContextProperty
            = DependencyProperty.Register("Context", typeof(object), typeof(FreezableDataContext));

        public object Context
        {
            get { return this.GetValue(FreezableDataContext.ContextProperty); }
            set { this.SetValue(FreezableDataContext.ContextProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new FreezableDataContext();
        }
    }
}
