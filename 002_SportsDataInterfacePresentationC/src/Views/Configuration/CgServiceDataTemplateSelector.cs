/*
 * Picks the XAML template for a configuration list item by the runtime type of the service held in
 * its CgServiceViewModel; the three template properties are set from markup.
 */
using System.Windows;
using System.Windows.Controls;
using SportsDataInterface.Domain.CgServices;
using SportsDataInterface.Presentation.Common.ViewModels.Configuration;

namespace SportsDataInterface.Presentation.Common.Views.Configuration
{
    public class CgServiceDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TcpCgServiceTemplate { get; set; }
        public DataTemplate GardadexXpressionCgServiceTemplate { get; set; }
        public DataTemplate TvGraphicsEgcCgServiceTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is CgServiceViewModel viewModel)
            {
                // Type checks run in this order and the first match wins. A service matching none,
                // or an item that is not a CgServiceViewModel, falls to the base selector, which
                // returns null.
                if (viewModel.Service is GardadexXpressionCgService)
                    return GardadexXpressionCgServiceTemplate;
                else if (viewModel.Service is TvGraphicsEgcCgService)
                    return TvGraphicsEgcCgServiceTemplate;
                else if (viewModel.Service is TcpCgService)
                    return TcpCgServiceTemplate;
            }

            return base.SelectTemplate(item, container);
        }
    }
}
