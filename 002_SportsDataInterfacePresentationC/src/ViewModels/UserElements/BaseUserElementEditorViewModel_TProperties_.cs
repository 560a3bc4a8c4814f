/*
 * Generic editor base that validates the edited name and commits the edited properties. Validate
 * rejects a blank name or one already held by another element in the same container. Save stores
 * the trimmed lower-case name, syncs the copy into the element's properties, then asks the
 * element's state to re-check them.
 */
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.UserElements;
using System;
namespace SportsDataInterface.Presentation.Common.ViewModels.UserElements
{
    public abstract partial class BaseUserElementEditorViewModel<TProperties> : BaseUserElementEditorViewModel
        where TProperties : UserElementProperties
    {
        /// <summary>
        /// The editor works on a copy, which Save syncs back to the element.
        /// </summary>
        public BaseUserElementEditorViewModel(UserElement userElement) : base(userElement)
        {
            Properties = (TProperties)userElement.Properties.Duplicate();
        }

        public TProperties Properties { get; }

        public override bool Validate(out string errorMessage)
        {
            // Whitespace-only names count as blank, because "  " trims to an empty string.
            if(string.IsNullOrEmpty(Name.Trim()))
            {
                errorMessage = "Name cannot be blank.";
                return false;
            }
            foreach (var element in UserElement.Container)
            {
                // The element itself is skipped, so keeping its current name passes.
                if (element == UserElement)
                    continue;
                // The candidate is lower-cased and trimmed as Save would store it, so " Score "
                // clashes with an element named "score"; the other name is compared as it is.
                if (element.Name == Name.ToLower().Trim())
                {
                    errorMessage = "Name must be unique.";
                    return false;
                }
            }
            errorMessage = string.Empty;
            return true;
        }
        public override void Save()
        {
            UserElement.Name = Name.ToLower().Trim();
            UserElement.Properties.Sync(Properties);
            // The state re-checks only after Sync, so it sees the new properties.
            UserElement.State.ValidateProperties();
        }
    }
}
