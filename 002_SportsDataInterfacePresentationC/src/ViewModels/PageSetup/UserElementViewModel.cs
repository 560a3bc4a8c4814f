/*
 * Wraps a user element model with remove and edit-properties commands, and with a display label
 * found by looking up the model's Type by name within the page service whose Id matches the
 * model's ServiceId.
 */
using SportsDataInterface.Domain.PageServices;
using SportsDataInterface.Domain.Projects;
using System.Linq;
using System.Windows.Input;

namespace SportsDataInterface.Presentation.Common.ViewModels.PageSetup
{
    public class UserElementViewModel : ProjectEntityViewModel<UserElement>
    {
        public UserElementViewModel(UserElement model) : base(model)
        {
            RemoveUserElementCommand = new Commands.Projects.RemoveUserElementCommand(model);
            EditUserElementPropertiesCommand = new Commands.Projects.EditUserElementPropertiesCommand(model);
            var services = PageServiceManager.Instance.GetPageServices();
            var service = services.FirstOrDefault(x => x.Id == model.ServiceId);
            // A missing service or an unknown type name leaves this null, so Label falls back to
            // "<invalid>". The label is computed once here, so later changes to ServiceId or Type
            // are not reflected.
            var ueType = service?.GetUserElements().FirstOrDefault(x => x.Name == model.Type);
            Label = ueType?.Label ?? "<invalid>";
        }

        public string Label { get; }

        public ICommand RemoveUserElementCommand { get; }
        public ICommand EditUserElementPropertiesCommand { get; }

        /// <summary>
        /// No subscriptions are made in this class, so release only defers to the base class.
        /// </summary>
        protected override void PerformRelease()
        {
            base.PerformRelease();
        }
    }
}
