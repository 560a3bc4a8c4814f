using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SportsDataInterface.Domain.Sports.Common.Configuration;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Sports.Common.UserControls.ViewModels.Configuration
{
    /// <summary>
    /// Project formatting page of a sport. Each section of the page's category shows one group of
    /// the sport's default configuration: a formatting group as key and value rows, a stat
    /// category or split group as rows of labels. Values are read from and written to the
    /// project through the sport's formatting manager, so a value set back to its default is
    /// dropped from the project.
    /// </summary>
    public class SportConfigurationViewModel : CategoryConfigurationViewModel
    {
        private readonly SportFormattingManager _manager;
        private readonly SportConfiguration _configuration;
        private readonly IDictionary<string, string> _sectionGroups;

        public SportConfigurationViewModel(SportFormattingManager manager, SportConfiguration configuration, IDictionary<string, string> sectionGroups)
        {
            _manager = manager;
            _configuration = configuration;
            _sectionGroups = sectionGroups;

            PropertyChanged += (o, e) =>
            {
                if (e.PropertyName == nameof(CategoryViewModel) && CategoryViewModel != null)
                {
                    CategoryViewModel.PropertyChanged += CategoryViewModel_PropertyChanged;
                    OnPropertyChanged(nameof(Items));
                }
            };
        }

        private void CategoryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CategoryViewModel.SelectedSection))
                OnPropertyChanged(nameof(Items));
        }

        /// <summary>
        /// Rows of the selected section's group; empty when the section names no group.
        /// </summary>
        public IEnumerable Items
        {
            get
            {
                string section = CategoryViewModel?.SelectedSection;
                if (section == null || !_sectionGroups.TryGetValue(section, out string groupKey))
                    return Enumerable.Empty<object>();

                var formatting = _configuration.FormattingConfiguration.Groups.FirstOrDefault(x => x.Key == groupKey);
                if (formatting != null)
                    return formatting.Items.Select(x => new FormatValueViewModel(_manager, groupKey, x.Key)).ToList();

                var categories = _configuration.StatCategoriesConfiguration.Groups.FirstOrDefault(x => x.Key == groupKey);
                if (categories != null)
                    return categories.Items.Select(x => new StatCategoryLabelsViewModel(_manager, groupKey, x.Key)).ToList();

                var splits = _configuration.StatSplitsConfiguration.Groups.FirstOrDefault(x => x.Key == groupKey);
                if (splits != null)
                    return splits.Items.Select(x => new StatSplitLabelsViewModel(_manager, groupKey, x.Key)).ToList();

                return Enumerable.Empty<object>();
            }
        }
    }

    /// <summary>
    /// One formatting item of a group, e.g. "StandingsGamesBehind" with its format text.
    /// </summary>
    public class FormatValueViewModel
    {
        private readonly SportFormattingManager _manager;
        private readonly string _groupKey;

        public FormatValueViewModel(SportFormattingManager manager, string groupKey, string key)
        {
            _manager = manager;
            _groupKey = groupKey;
            Key = key;
        }

        public string Key { get; }

        public string Value
        {
            get => _manager.GetProperty<string>(_groupKey, Key);
            set => _manager.SetProperty(_groupKey, Key, value ?? string.Empty);
        }
    }

    /// <summary>
    /// The labels of one stat split, each stored under the split's id and the label's name.
    /// </summary>
    public class StatSplitLabelsViewModel
    {
        protected readonly SportFormattingManager Manager;
        protected readonly string GroupKey;
        protected readonly string Id;

        public StatSplitLabelsViewModel(SportFormattingManager manager, string groupKey, string id)
        {
            Manager = manager;
            GroupKey = groupKey;
            Id = id;
        }

        protected string Get(string name) => Manager.GetProperty<string>(GroupKey, Id, name);

        protected void Set(string name, string value) => Manager.SetProperty(GroupKey, Id, name, value ?? string.Empty);

        public string Full { get => Get(nameof(Full)); set => Set(nameof(Full), value); }
        public string Short { get => Get(nameof(Short)); set => Set(nameof(Short), value); }
        public string Custom1 { get => Get(nameof(Custom1)); set => Set(nameof(Custom1), value); }
        public string Custom2 { get => Get(nameof(Custom2)); set => Set(nameof(Custom2), value); }
        public string Custom3 { get => Get(nameof(Custom3)); set => Set(nameof(Custom3), value); }
    }

    /// <summary>
    /// A stat category's labels: the split labels plus the plural and singular labels.
    /// </summary>
    public class StatCategoryLabelsViewModel : StatSplitLabelsViewModel
    {
        public StatCategoryLabelsViewModel(SportFormattingManager manager, string groupKey, string id) : base(manager, groupKey, id)
        {
        }

        public string LabelPlural { get => Get(nameof(LabelPlural)); set => Set(nameof(LabelPlural), value); }
        public string LabelSingle { get => Get(nameof(LabelSingle)); set => Set(nameof(LabelSingle), value); }
    }
}
