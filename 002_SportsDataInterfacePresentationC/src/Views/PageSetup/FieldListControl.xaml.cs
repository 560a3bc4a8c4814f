/*
 * Makes a field's menu button open its context menu on a plain left click, and gives that menu the
 * clicked field's view model.
 */
using SportsDataInterface.Presentation.Common.Managers;
using SportsDataInterface.Presentation.Common.ViewModels.PageSetup;

using System;
using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.PageSetup
{
    /// <summary>
    /// Interaction logic for FieldListControl.xaml
    /// </summary>
    public partial class FieldListControl
    {
        #region Construction

        public FieldListControl()
        {
            InitializeComponent();
        }

        #endregion Construction

        #region Event Handlers

        private void _fieldMenuButton_Click(Object sender, RoutedEventArgs e)
        {
            // Does nothing unless the sender is bound to a FieldViewModel and has a context menu
            // attached.
            if (sender is FrameworkElement element && element.DataContext is FieldViewModel && element.ContextMenu != null)
            {
                // A context menu is not part of the button's visual tree and does not inherit its
                // DataContext, so it is copied first so that menu bindings reach the clicked
                // field.
                element.ContextMenu.DataContext = element.DataContext;
                element.ContextMenu.IsOpen = true;
            }
        }

        #endregion Event Handlers

    }
}
