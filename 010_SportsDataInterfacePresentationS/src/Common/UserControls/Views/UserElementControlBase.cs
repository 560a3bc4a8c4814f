using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interfaces;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.Views
{
    /// <summary>
    /// Base of the sport user element controls: assigning UserElement replaces the control's view
    /// model with a new one made from the element.
    /// </summary>
    public abstract class UserElementControlBase : UserControl, IUserElementViewControl
    {
        public static readonly DependencyProperty UserElementProperty = DependencyProperty.Register("UserElement", typeof(UserElement), typeof(UserElementControlBase), new PropertyMetadata(null, UserElementChanged));

        public UserElement UserElement
        {
            get => (UserElement)GetValue(UserElementProperty);
            set => SetValue(UserElementProperty, value);
        }

        private static void UserElementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UserElementControlBase)?.UpdateDataContext();
        }

        protected abstract void UpdateDataContext();
    }
}
