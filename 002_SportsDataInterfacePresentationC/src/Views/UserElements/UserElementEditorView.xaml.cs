/*
 * View that exposes an EditorControl dependency property typed as object, so any control or
 * content can be assigned or bound to it. No code runs when the value changes; how it is shown is
 * left to the view's XAML bindings.
 */
using SportsDataInterface.Presentation.Common.Interfaces;

using System.Windows;
using System.Windows.Controls;

namespace SportsDataInterface.Presentation.Common.Views.UserElements
{
    /// <summary>
    /// Interaction logic for UserElementEditorView.xaml
    /// </summary>
    public partial class UserElementEditorView
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the UserElementEditorView class.
        /// </summary>
        public UserElementEditorView()
        {
            InitializeComponent();
        }

        #endregion Construction

        #region Dependency Properties

        /// <summary>
        /// Null default and no change callback, so EditorControl starts empty and a new value only
        /// raises the usual dependency-property notifications to bindings.
        /// </summary>
        public static readonly DependencyProperty EditorControlProperty = DependencyProperty.Register("EditorControl", typeof(object), typeof(UserElementEditorView),
             new PropertyMetadata(null));

        #endregion Dependency Properties

        #region Properties

        /// <summary>
        /// CLR wrapper only; XAML bindings and styles call GetValue and SetValue directly, so extra
        /// logic put here would be bypassed by them.
        /// </summary>
        public object EditorControl
        {
            get => GetValue(EditorControlProperty);
            set => SetValue(EditorControlProperty, value);
        }

        #endregion Properties

    }
}
