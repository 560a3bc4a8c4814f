/*
 * Works as an inline name editor driven by a ProjectEntityNameEditor taken from DataContext:
 * Return saves, while Escape or losing focus cancels. The text box's Loaded handler focuses the
 * box and subscribes to the editor's Editing event, so each later edit request refocuses it.
 * Unloaded removes that subscription. Gaining focus selects the whole text.
 */
using SportsDataInterface.Presentation.Common.Editors;
using SportsDataInterface.Presentation.Common.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.UserControls
{
    public partial class DefaultFolderNameEditControl : UserControl
    {
        public DefaultFolderNameEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The as cast yields null for any other DataContext, so every handler does nothing unless
        /// this editor type is bound.
        /// </summary>
        private ProjectEntityNameEditor Editor => DataContext as ProjectEntityNameEditor;

        private void Editor_Editing(object sender, EventArgs e)
        {
            FocusTextBox();
        }

        private void FocusTextBox()
        {
            Keyboard.Focus(_textBox);
        }

        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            FocusTextBox();

            if (Editor != null)
            {
                Editor.Editing += Editor_Editing;
            }
        }

        private void TextBox_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Editor != null)
            {
                Editor.Editing -= Editor_Editing;
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (Editor != null)
            {
                switch (e.Key)
                {
                    case Key.Return:
                        Editor.SaveEdit();
                        break;

                    case Key.Escape:
                        Editor.CancelEdit();
                        break;
                }
            }
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (Editor != null)
            {
                Editor.CancelEdit();
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting everything lets the first keystroke replace the whole name.
            _textBox.SelectAll();
        }
    }
}
