/*
 * Defines the project data model that is read and written through XmlSerializer attributes. Filter
 * presets are stored as JSON through Newtonsoft. A ProjectContainer holds page, report and script
 * folders. Pages carry a context, properties with page range masks, fields and linked reports.
 * Linked reports and reports keep their settings in a PropertyBag, which stores each typed value
 * as a string, converting it either with its TypeConverter or as JSON. Get-only list properties
 * are filled in place by the serializers, so each list exists from construction and is never
 * replaced.
 */
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects.Imports.New
{
	#region Base

	public class BaseEntity
	{
		[XmlAttribute("id")] public string Id { get; set; } = string.Empty;
	}

	public class BaseNamedEntity : BaseEntity
	{
		[XmlAttribute("name")] [DefaultValue("")] public string Name { get; set; } = string.Empty;
	}

	#endregion Base

	#region Filters

	public class FilterPresets : List<FilterPreset>
	{
		/// <summary>
		/// Each read builds a new list, so a caller that adds to the result never changes what
		/// other callers get.
		/// </summary>
		public static FilterPresets Empty => new FilterPresets();

		/// <summary>
		/// Merges by Name, and the incoming presets win. For example, existing [A, B] combined with
		/// incoming [B', C] gives [A, B', C]. The replaced preset moves to the end rather than
		/// keeping its slot. Duplicate names within the incoming list are all kept.
		/// </summary>
		public void Combine(FilterPresets presets)
		{
			RemoveAll(x => presets.Any(y => y.Name == x.Name));
			AddRange(presets);
		}
	}

	public class FilterPreset
	{
		public FilterPreset()
		{
		}

		[JsonProperty("name")]
		public string Name { get; set; } = string.Empty;

		[JsonProperty("key")]
		public string Key { get; set; } = string.Empty;

		[JsonProperty("values")]
		public List<FilterPresetValue> Values { get; } = new List<FilterPresetValue>();

		/// <summary>
		/// Each DefaultValue attribute matches its property initializer. When a preset is
		/// serialized with DefaultValueHandling.Ignore, as PropertyBag.Set does, fields equal to
		/// their default are left out, and deserialization restores them from the initializers.
		/// Changing one without the other would alter values on a round trip.
		/// </summary>
		[JsonProperty("type")]
		[JsonConverter(typeof(StringEnumConverter))]
		[DefaultValue(FilterType.Includes)]
		public FilterType Type { get; set; } = FilterType.Includes;

		[JsonProperty("rangeOperator")]
		[JsonConverter(typeof(StringEnumConverter))]
		[DefaultValue(FilterRangeOperator.Between)]
		public FilterRangeOperator RangeOperator { get; set; } = FilterRangeOperator.Between;

		[JsonProperty("rangeValue1")]
		public FilterPresetRangeValue RangeValue1 { get; } = new FilterPresetRangeValue();

		[JsonProperty("rangeValue2")]
		public FilterPresetRangeValue RangeValue2 { get; } = new FilterPresetRangeValue();

		/// <summary>
		/// Unlike Type and RangeOperator, this enum has no StringEnumConverter, so it is written as
		/// its numeric value.
		/// </summary>
		[JsonProperty("gameSequenceDirection")]
		[DefaultValue(FilterGameSequenceDirection.LastXGames)]
		public FilterGameSequenceDirection GameSequenceDirection { get; set; } = FilterGameSequenceDirection.LastXGames;

		[JsonProperty("gameSequenceCount")]
		[DefaultValue(10)]
		public int GameSequenceCount { get; set; } = 10;
	}

	public class FilterPresetValue
	{
		[JsonProperty("label")]
		public string Label { get; set; } = string.Empty;

		[JsonProperty("value")]
		public string Value { get; set; } = string.Empty;

		[JsonProperty("isVariable")]
		[DefaultValue(false)]
		public bool IsVariable { get; set; } = false;
	}

	public class FilterPresetRangeValue
	{
		[JsonProperty("label")]
		public string Label { get; set; } = string.Empty;

		[JsonProperty("value")]
		public string Value { get; set; } = string.Empty;
	}

	#endregion Filters

	#region Page Configurations

	/// <summary>
	/// XmlType fixes the XML type name for this class independently of the C# class name, so
	/// renaming the class does not change how it is named in XML.
	/// </summary>
	[XmlType("Domain.Sports.Baseball.Projects.BatterVsPitcherPageProperties")]
	public class BatterVsPitcherPageProperties : PageProperties
	{
		public BatterVsPitcherPageProperties()
		{}

		public BatterVsPitcherPageProperties(string pageNumber1) : base(pageNumber1)
		{}
	}

	[XmlType("Domain.Sports.Baseball.Projects.DueupsPageProperties")]
	public class DueupsPageProperties : PageProperties
	{
		/// <summary>
		/// Defaults to false, so pages are not limited to one entry unless the attribute says
		/// otherwise.
		/// </summary>
		[XmlAttribute("assign-one-entry-per-page")] public bool AssignOneEntryPerPage { get; set; } = false;

		public DueupsPageProperties()
		{}

		public DueupsPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	[XmlType("Domain.Sports.Baseball.Projects.LineupsPageProperties")]
	public class LineupsPageProperties : PageProperties
	{
		[XmlAttribute("assign-one-entry-per-page")] public bool AssignOneEntryPerPage { get; set; } = false;
		[XmlAttribute("include-lineup-changes")]    public bool IncludeLineupChanges { get; set; } = false;

		public LineupsPageProperties()
		{}

		public LineupsPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	/// <summary>
	/// Has no XmlType attribute, so the XML type name defaults to the class name.
	/// </summary>
	public class MlbConferenceScoreboardPageProperties : PageProperties
	{
		[XmlAttribute("assign-one-game-per-page")] public bool AssignOneGamePerPage { get; set; } = false;

		public MlbConferenceScoreboardPageProperties()
		{}

		public MlbConferenceScoreboardPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	public class MlbConferenceStandingsPageProperties : PageProperties
	{
		public MlbConferenceStandingsPageProperties()
		{}

		public MlbConferenceStandingsPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	public class MlbDivisionStandingsPageProperties : PageProperties
	{
		public MlbDivisionStandingsPageProperties()
		{}

		public MlbDivisionStandingsPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	public class MlbLeagueScoreboardPageProperties : PageProperties
	{
		[XmlAttribute("assign-one-game-per-page")] public bool AssignOneGamePerPage { get; set; } = false;

		public MlbLeagueScoreboardPageProperties()
		{}

		public MlbLeagueScoreboardPageProperties(string pageNumber1) : base(pageNumber1)
		{}
	}

	[XmlType("Domain.Sports.Baseball.Projects.PitchersPageProperties")]
	public class PitchersPageProperties : PageProperties
	{
		public PitchersPageProperties()
		{}

		public PitchersPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	[XmlType("Domain.Sports.Baseball.Projects.PlayerComparisonPageProperties")]
	public class PlayerComparisonPageProperties : PageProperties
	{
		/// <summary>
		/// Defaults to LineupSlotVsPlayer. The type of the same name in the Old import model
		/// defaults to PlayerVsPlayer, so a value that is absent reads differently in each model.
		/// </summary>
		[XmlAttribute("comparison-type")] public PlayerComparisonType ComparisonType { get; set; } = PlayerComparisonType.LineupSlotVsPlayer;

		public PlayerComparisonPageProperties()
		{}

		public PlayerComparisonPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	public class PlayerPageProperties : PageProperties
	{
		public PlayerPageProperties()
		{}

		public PlayerPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	public class TeamPageProperties : PageProperties
	{
		public TeamPageProperties()
		{}

		public TeamPageProperties(string pageNumber1, string pageNumber2) : base(pageNumber1, pageNumber2)
		{}
	}

	#endregion Page Configurations

	#region Pages

	/// <summary>
	/// Context and Properties are settable and start as fresh default instances. Fields and
	/// LinkedReports are get-only lists that the serializer fills in.
	/// </summary>
	public class Page : BaseNamedEntity
	{
		public PageContext    Context    { get; set; } = new PageContext();
		public PageProperties Properties { get; set; } = new PageProperties();

		public List<Field>        Fields        { get; } = new List<Field>();
		public List<LinkedReport> LinkedReports { get; } = new List<LinkedReport>();
	}

	public class PageContext
	{
		/// <summary>
		/// The service id and name come with fixed default strings, which stay in place unless the
		/// document supplies the attributes.
		/// </summary>
		[XmlAttribute("service-id")]   public string ServiceId { get; set; } = "fdc0733b-9468-4414-a3bc-fc6effd68378";
		[XmlAttribute("service-name")] public string ServiceName { get; set; } = "Renlavan MLB";
		[XmlAttribute("name")]         public string Name { get; set; } = string.Empty;
	}

	public class PageFolder : BaseNamedEntity
	{
		public List<Page> Pages { get; } = new List<Page>();
	}

	public class PageProperties
	{
		public List<PageRangeMask> PageRangeMasks { get; } = new List<PageRangeMask>();

		/// <summary>
		/// XmlSerializer needs this parameterless constructor. It leaves PageRangeMasks empty.
		/// </summary>
		public PageProperties()
		{}

		public PageProperties(string pageNumber1)
		{
			PageRangeMasks.Add(new PageRangeMask{Mask = pageNumber1});
		}

		/// <summary>
		/// Chains to the one-argument constructor, so the masks end up in order [pageNumber1,
		/// pageNumber2].
		/// </summary>
		public PageProperties(string pageNumber1, string pageNumber2) : this(pageNumber1)
		{
			PageRangeMasks.Add(new PageRangeMask{Mask = pageNumber2});
		}
	}

	public class PageRangeMask
	{
		[XmlAttribute("mask")] public string Mask { get; set; } = string.Empty;
	}

	#endregion Pages

	#region Projects

	public class ProjectContainer
	{
		public List<PageFolder>   PageFolders   { get; } = new List<PageFolder>();
		public List<ReportFolder> ReportFolders { get; } = new List<ReportFolder>();
		public List<ScriptFolder> ScriptFolders { get; } = new List<ScriptFolder>();
	}
	#endregion

	#region Properties

	public class PropertyBag
	{
		#region Data
		/// <summary>
		/// XmlElement("Item") writes each entry as a flat, repeated Item element directly under the
		/// bag, with no wrapping list element.
		/// </summary>
		[XmlElement("Item")]
		public List<Item> Items { get; } = new List<Item>();
		#endregion Data

		#region Events
		/// <summary>
		/// Raised by Set only when the stored string actually changes. CopyFrom does not raise it.
		/// </summary>
		public event System.EventHandler<ChangedEventArgs> Changed;
		#endregion Events

		#region Methods
		/// <summary>
		/// Looks up the first item whose Name matches exactly (case-sensitive). If none exists, it
		/// appends a new item with an empty Value. Types whose converter can read from string are
		/// stored with ToString(): for example, Set("Count", 42) stores "42". Other types, such as
		/// FilterPresets, are stored as JSON with default-valued members left out.
		/// </summary>
		public void Set<T>(string name, T value)
		{
			var item = Items.FirstOrDefault(x => x.Name == name);

			if (item == null)
			{
				item = new Item{Name=name};
				Items.Add(item);
			}

			var converter = TypeDescriptor.GetConverter(typeof(T));
			string strVal;
			if (converter != null && !converter.CanConvertFrom(typeof(string)))
			{
				strVal = JsonConvert.SerializeObject(value, new JsonSerializerSettings{DefaultValueHandling = DefaultValueHandling.Ignore});
			}
			else
			{
				strVal = value.ToString();
			}

			// Compares the old and new strings, so a new item set to a value whose string is empty
			// raises no Changed event, because the item starts out empty.
			var valueChanged = item.Value != strVal;
			item.Value = strVal;

			if (valueChanged)
				Changed?.Invoke(this, new ChangedEventArgs(item.Name));
		}

		/// <summary>
		/// Mirrors Set, choosing the same branch for each T so that values round-trip. A missing
		/// name returns defaultValue. On the JSON path, a parse failure also returns defaultValue.
		/// On the converter path, conversion errors are not caught and reach the caller. For
		/// example, Get("Count", 0) on the stored "42" returns 42.
		/// </summary>
		public T Get<T>(string name, T defaultValue)
		{
			var item = Items.FirstOrDefault(x => x.Name == name);
			if (item == null)
				return defaultValue;

			var converter = TypeDescriptor.GetConverter(typeof(T));
			if (converter == null)
				return defaultValue;

			if (!converter.CanConvertFrom(typeof(string)))
			{
				try
				{
					return JsonConvert.DeserializeObject<T>(item.Value);
				}
				catch (System.Exception)
				{
					return defaultValue;
				}
			}
			else
			{
				return (T)converter.ConvertFrom(item.Value);
			}
		}

		/// <summary>
		/// Replaces this bag's items with new Item copies, so later edits to either bag do not
		/// affect the other. Subscribers to Changed stay with this bag and are not notified.
		/// </summary>
		public void CopyFrom(PropertyBag properties)
		{
			Items.Clear();
			Items.AddRange(properties.Items.Select(x => new Item{Name = x.Name, Value = x.Value}));
		}
		#endregion Methods

		#region XML
		public class Item
		{
			[XmlAttribute("name")] public string Name { get; set; } = string.Empty;
			/// <summary>
			/// XmlText puts Value in the element's text content, so JSON or converted strings are
			/// written as the element body.
			/// </summary>
			[XmlText]              public string Value { get; set; } = string.Empty;
		}
		#endregion XML

		#region Classes
		public class ChangedEventArgs : System.EventArgs
		{
			public string ItemName { get; }

			public ChangedEventArgs(string itemName)
			{
				ItemName = itemName;
			}
		}
		#endregion
	}
	#endregion Properties

	#region Reports

	public class LinkedReport : BaseEntity
	{
		[XmlAttribute("report-id")] public string ReportId { get; set; } = string.Empty;

		public PropertyBag Properties { get; set; } = new PropertyBag();
	}

	public class Report : BaseNamedEntity
	{
		[XmlAttribute("auto-refresh-on-page-read")] public bool AutoRefreshOnPageRead { get; set; } = false;
		/// <summary>
		/// Reports carry their own fixed default service id and name, which are separate from the
		/// PageContext defaults.
		/// </summary>
		[XmlAttribute("service-id")]                public string ServiceId { get; set; } = "bd7e461e-2a2f-4766-92cd-26bee1c7dbfd";
		[XmlAttribute("service-name")]              public string ServiceName { get; set; } = "Radar 360 MLB";
		public PropertyBag Properties { get; set; } = new PropertyBag();
	}

	public class ReportFolder : BaseNamedEntity
	{
		public List<Report> Reports { get; } = new List<Report>();
	}

	#endregion Reports

	#region Scripts

	public class Script : BaseNamedEntity
	{
		[XmlAttribute("type")] public ScriptType Type   { get; set; } = ScriptType.CustomField;
		[XmlAttribute("code")] public string     Code   { get; set; } = string.Empty;

		public List<ScriptArgument> ScriptArguments { get; } = new List<ScriptArgument>();
		public List<ScriptKey>      ScriptKeys      { get; } = new List<ScriptKey>();
	}

	public class ScriptArgument : BaseNamedEntity
	{
		[XmlAttribute("type")]          public ScriptArgumentType Type { get; set; } = ScriptArgumentType.String;
		/// <summary>
		/// Arguments are treated as tags unless the attribute sets is-tag to false.
		/// </summary>
		[XmlAttribute("is-tag")]        public bool IsTag { get; set; } = true;
		[XmlAttribute("default-value")] public string DefaultValue { get; set; } = string.Empty;
	}

	public class ScriptFolder : BaseNamedEntity
	{
		public List<Script> Scripts { get; } = new List<Script>();
	}

	public class ScriptKey : BaseNamedEntity
	{
		[XmlAttribute("default-value")] public string DefaultValue { get; set; } = string.Empty;
	}

	#endregion Scripts
}
