/*
 * User control that displays one user element as an option group. Changing its UserElement
 * dependency property, by code or binding, calls UserElementChanged, which forwards the control as
 * IUserElementViewControl to UserElementViewControlManager.UpdateDataContext typed for
 * OptionGroupViewModel.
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
    /// Interaction logic for OptionGroupControl.xaml
    /// </summary>
    public partial class OptionGroupControl : IUserElementViewControl
    {
        #region Construction

        public OptionGroupControl()
        {
            InitializeComponent();
        }

        #endregion Construction

        #region IUserElementViewControl member implementation

        /// <summary>
        /// Explicit interface member forwarding to the control's DataContext, so code holding only
        /// the interface can set the view model.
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
            // d is the control whose UserElement changed, passed along as the interface.
            UserElementViewControlManager.UpdateDataContext<OptionGroupViewModel>(d as IUserElementViewControl);
        }

        #endregion Private methods

        /// <summary>
        /// Null default plus change callback; the callback runs only when the value differs from
        /// the previous one, so re-setting the same element changes nothing.
        /// </summary>
        public static readonly DependencyProperty UserElementProperty = DependencyProperty.Register("UserElement", typeof(UserElement), typeof(OptionGroupControl), new PropertyMetadata(null, UserElementChanged));
    }
}
