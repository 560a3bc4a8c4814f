/*
 * Holds one page-number choice for the tag browser: a label, a Minimum and Maximum fixed at
 * construction, a current Value and a selection flag. Value and IsSelected raise change
 * notifications only when their values change.
 */
using System.Runtime;

using SportsDataInterface.Domain;
using SportsDataInterface.Domain.Projects;
using SportsDataInterface.Domain.Projects.Enums;

namespace SportsDataInterface.Presentation.Common.ViewModels.TagBrowser
{
   public class PageNumberViewModel : BaseViewModel
   {
      private int _value;
      private bool _isSelected = false;

      public PageNumberViewModel(string label, int minimum, int maximum)
      {
         this.Label = label;

         this.Minimum = minimum;
         this.Maximum = maximum;
         // Value starts at Minimum. Because _value defaults to 0, a minimum of 0 raises no
         // notification here, while a minimum of 1 raises Value once.
         this.Value = minimum;
      }

      public int Minimum { get; }
      public int Maximum { get; }
      public string Label { get; }
      public bool IsSelected
      {
         get
         {
            return _isSelected;
         }
         set
         {
            if (_isSelected != value)
            {
               _isSelected = value;

               NotifyPropertyChanged(nameof(IsSelected));
            }
         }
      }

      public int Value
      {
         get
         {
            return _value;
         }
         set
         {
            // Equal assignments are ignored, so bindings are notified only on a real change.
            if (_value != value)
            {
               _value = value;

               NotifyPropertyChanged(nameof(Value));
            }
         }
      }
   }
}
