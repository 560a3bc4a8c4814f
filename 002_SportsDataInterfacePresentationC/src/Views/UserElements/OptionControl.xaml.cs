/*
 * User control that displays one user element as an option. A new UserElement value, set directly
 * or by binding, triggers UserElementChanged, which passes this control as IUserElementViewControl
 * to UserElementViewControlManager.UpdateDataContext with OptionViewModel as the type argument.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Presentation.Common.Interfaces;
using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Common.ViewModels.UserElements;

using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.UserElements
{
    /// <summary>
    /// Interaction logic for OptionControl.xaml
    /// </summary>
    public partial class OptionControl : IUserElementViewControl
    {
        #region Construction

        public OptionControl()
        {
            InitializeComponent();
        }

        #endregion Construction

        #region IUserElementViewControl member implementation

        /// <summary>
        /// Explicit interface member mapping onto the control's own DataContext, so the manager can
        /// set it through the interface alone.
        /// </summary>
        object IUserElementViewControl.DataContext
        {
            get => DataContext;

            set => DataContext = value;
        }

        #endregion IUserElementViewControl member implementation

        #region Properties

        public UserElement UserElement
        {

            get => (UserElement)GetValue(UserElementProperty);

            set => SetValue(UserElementProperty, value);
        }

        #endregion Properties

        #region Private methods

        private static void UserElementChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // d is the control whose property changed, passed on through the interface.
            UserElementViewControlManager.UpdateDataContext<OptionViewModel>(d as IUserElementViewControl);
        }

        #endregion Private methods

        /// <summary>
        /// Null by default; the callback fires only on a real value change, so setting the same
        /// element twice leaves the DataContext as it was.
        /// </summary>
        public static readonly DependencyProperty UserElementProperty = DependencyProperty.Register("UserElement", typeof(UserElement), typeof(OptionControl), new PropertyMetadata(null, UserElementChanged));
    }
}
