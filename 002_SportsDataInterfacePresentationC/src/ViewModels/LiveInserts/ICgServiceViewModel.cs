using System.Windows.Input;
using SportsDataInterface.Domain.Projects;

namespace SportsDataInterface.Presentation.Common.ViewModels.LiveInserts
{
    /// <summary>
    /// View model of a CG service panel: the live insert it sends, and its hotkeys.
    /// </summary>
    public interface ICgServiceViewModel
    {
        Page LiveInsert { get; set; }

        bool HandleHotkey(Key key);
    }
}
