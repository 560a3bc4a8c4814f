/*
 * Holds one page of a project: its name, type, live insert and linked-page settings, context, page
 * properties, and child collections of fields, linked reports and user elements. Each setter
 * raises a change notice only when the value really changes. Attributes with a DefaultValue are
 * left out of the XML when they equal it, and the ShouldSerialize methods leave out empty
 * collections. The copy constructor builds a deep copy with a new Id.
 */
using SportsDataInterface.Domain.Projects.Collections;
using SportsDataInterface.Domain.Projects.Enums;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SportsDataInterface.Domain.Projects
{
    public class Page : ProjectEntity<Page>, INamedProjectEntity
    {
        private string _name = string.Empty;
        [XmlAttribute("name")]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Request is the default and is not written out; pages of type Linked use
        /// LinkedBasePageId.
        /// </summary>
        private PageType _type = PageType.Request;
        [XmlAttribute("type")]
        [DefaultValue(PageType.Request)]
        public PageType Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    NotifyPropertyChanged("Type");
                }
            }
        }

        private string _liveInsertPage = string.Empty;
        [XmlAttribute("live-insert-page")]
        [DefaultValue("")]
        public string LiveInsertPage
        {
            get { return _liveInsertPage; }
            set
            {
                if (_liveInsertPage != value)
                {
                    _liveInsertPage = value;
                    NotifyPropertyChanged("LiveInsertPage");
                }
            }
        }

        private string _liveInsertTemplate = string.Empty;
        [XmlAttribute("live-insert-template")]
        [DefaultValue("")]
        public string LiveInsertTemplate
        {
            get { return _liveInsertTemplate; }
            set
            {
                if (_liveInsertTemplate != value)
                {
                    _liveInsertTemplate = value;
                    NotifyPropertyChanged("LiveInsertTemplate");
                }
            }
        }

        /// <summary>
        /// Should hold the Id of another page in the project; ProjectConsistencyHelper empties it
        /// when no page has that Id.
        /// </summary>
        private string _linkedBasePageId = string.Empty;
        [XmlAttribute("linked-base-page-id")]
        [DefaultValue("")]
        public string LinkedBasePageId
        {
            get { return _linkedBasePageId; }
            set
            {
                if (_linkedBasePageId != value)
                {
                    _linkedBasePageId = value;
                    NotifyPropertyChanged("LinkedBasePageId");
                }
            }
        }

        private string _linkedPageNumber = string.Empty;
        [XmlAttribute("linked-page-number")]
        [DefaultValue("")]
        public string LinkedPageNumber
        {
            get { return _linkedPageNumber; }
            set
            {
                if (_linkedPageNumber != value)
                {
                    _linkedPageNumber = value;
                    NotifyPropertyChanged("LinkedPageNumber");
                }
            }
        }

        /// <summary>
        /// Unlike the collections, Context and Properties have setters, so a copied or read value
        /// can replace the whole object; assigning the same value raises no notice.
        /// </summary>
        private PageContext _context = new PageContext();
        public PageContext Context
        {
            get { return _context; }
            set
            {
                if (_context != value)
                {
                    _context = value;
                    NotifyPropertyChanged("Context");
                }
            }
        }

        /// <summary>
        /// Its runtime type may be a subclass of PageProperties, which Duplicate keeps when
        /// copying.
        /// </summary>
        private PageProperties _properties = new PageProperties();
        public PageProperties Properties
        {
            get { return _properties; }
            set
            {
                if (_properties != value)
                {
                    _properties = value;
                    NotifyPropertyChanged("Properties");
                }
            }
        }

        /// <summary>
        /// Get-only collections: XmlSerializer fills them in place by calling Add rather than
        /// assigning new ones.
        /// </summary>
        public FieldCollection Fields { get; } = new FieldCollection();

        public LinkedReportCollection LinkedReports { get; } = new LinkedReportCollection();

        public UserElementCollection UserElements { get; } = new UserElementCollection();

        /// <summary>
        /// XmlSerializer calls ShouldSerialize plus the property name and skips the element when it
        /// returns false, so a page with no fields writes no Fields element.
        /// </summary>
        public bool ShouldSerializeFields() => Fields.Count > 0;

        public bool ShouldSerializeLinkedReports() => LinkedReports.Count > 0;

        public bool ShouldSerializeUserElements() => UserElements.Count > 0;

        public Page() { }

        /// <summary>
        /// Deep copy: the base gives the page a new Id, and each child is rebuilt as a new object,
        /// so changing the copy's collections never touches the original's.
        /// </summary>
        public Page(Page page)
           : base(page)
        {
            Name = page.Name;
            Type = page.Type;
            LiveInsertPage = page.LiveInsertPage;
            LiveInsertTemplate = page.LiveInsertTemplate;
            LinkedBasePageId = page.LinkedBasePageId;
            LinkedPageNumber = page.LinkedPageNumber;

            // The null checks keep the fresh defaults from the field initializers when the source
            // has no Context or Properties.
            if (page.Context != null)
               Context = new PageContext(page.Context);

            if (page.Properties != null)
               Properties = page.Properties.Duplicate();

            foreach (var f in page.Fields)
               Fields.Add(new Field(f));

            // Each copied linked report keeps its ReportId, so the copy still points at the same
            // reports.
            foreach (var lr in page.LinkedReports)
               LinkedReports.Add(new LinkedReport(lr));

            foreach (var e in page.UserElements)
               UserElements.Add(new UserElement(e));
        }
    }
}
