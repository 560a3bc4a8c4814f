/*
 * User control that displays one user element as a note. Setting the UserElement dependency
 * property, in code or by binding, fires UserElementChanged, which passes the control through its
 * IUserElementViewControl interface to UserElementViewControlManager.UpdateDataContext typed for
 * EditableNoteViewModel.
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
    /// Interaction logic for EditableNoteControl.xaml
    /// </summary>
    public partial class EditableNoteControl : IUserElementViewControl
    {
        #region Construction

        public EditableNoteControl()
        {
            InitializeComponent();
        }

        #endregion Construction

        #region IUserElementViewControl member implementation

        /// <summary>
        /// Explicit interface member that forwards to the control's own DataContext, letting the
        /// manager reach it without knowing the concrete control type.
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
            // d is the control whose UserElement changed; it is handed over as the interface.
            UserElementViewControlManager.UpdateDataContext<EditableNoteViewModel>(d as IUserElementViewControl);
        }

        #endregion Private methods

        /// <summary>
        /// Registered with a null default and the change callback, which runs only when the value
        /// actually changes, so assigning the same element again does not refresh the DataContext.
        /// </summary>
        public static readonly DependencyProperty UserElementProperty = DependencyProperty.Register("UserElement", typeof(UserElement), typeof(EditableNoteControl), new PropertyMetadata(null, UserElementChanged));
    }
}
