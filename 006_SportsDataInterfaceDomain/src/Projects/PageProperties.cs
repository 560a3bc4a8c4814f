/*
 * Describes the page ranges a page type uses, with one saved mask per range. The base class has a
 * single range named "Page", zero block values and no indexing, and subclasses override these
 * virtual members. Sync fits the mask list to one entry per range, relabels the entries, and
 * copies masks by position.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace SportsDataInterface.Domain.Projects
{
   public class PageRangeMask : BindableBase
   {
      /// <summary>
      /// Not saved; Sync restores labels from PageRanges.
      /// </summary>
      [System.Xml.Serialization.XmlIgnore]
      public string Label
      {
         get { return _label; }
         set
         {
            if (_label != value)
            {
               _label = value;
               NotifyPropertyChanged("Label");
            }
         }
      }

      [System.Xml.Serialization.XmlAttribute("mask")]
      public string Mask
      {
         get { return _mask; }
         set
         {
            if (_mask != value)
            {
               _mask = value;
               NotifyPropertyChanged("Mask");
            }
         }
      }

      private string _label = string.Empty;
      private string _mask = string.Empty;
   }

   public class PageProperties : BindableBase
   {
      /// <summary>
      /// Counts PageRanges again on every read, so an override's count follows whatever it yields.
      /// </summary>
      public int PageRangeCount => PageRanges.Count();

      public virtual System.Collections.Generic.IEnumerable<string> PageRanges => new string[] { "Page" };

      public virtual int BlockSize => 0;
      public virtual int MaximumBlockValue => 0;
      public virtual int MinimumBlockValue => 0;
      public virtual bool IsPageIndexed => false;

      public ObservableCollection<PageRangeMask> PageRangeMasks { get; } = new ObservableCollection<PageRangeMask>();

      public event EventHandler UiChanged;

      public virtual PageProperties Duplicate()
      {
         // Creates the same runtime type, which needs a public parameterless constructor, then
         // copies the masks in.
         var properties = Activator.CreateInstance(GetType()) as PageProperties;
         properties.Sync(this);
         return properties;
      }

      public virtual void Sync(PageProperties properties)
      {
         // Removes from the end or appends empty masks until the counts match: three masks and one
         // range removes the last two.
         while (PageRangeMasks.Count != PageRangeCount)
         {
            if (PageRangeMasks.Count > PageRangeCount)
               PageRangeMasks.RemoveAt(PageRangeMasks.Count - 1);
            else
               PageRangeMasks.Add(new PageRangeMask());
         }

         for (var i = 0; i < PageRangeCount; i++)
            PageRangeMasks[i].Label = PageRanges.Skip(i).First();

         // Copies only the first min(source count, range count) masks: two source masks and three
         // ranges leave the third mask empty. A null source only resizes and relabels.
         if (properties != null)
            for (var i = 0; i < Math.Min(properties.PageRangeMasks.Count, PageRangeCount); i++)
               PageRangeMasks[i].Mask = properties.PageRangeMasks[i].Mask;
      }

      protected virtual void NotifyUiChanged()
      {
         UiChanged?.Invoke(this, EventArgs.Empty);
      }
   }
}
