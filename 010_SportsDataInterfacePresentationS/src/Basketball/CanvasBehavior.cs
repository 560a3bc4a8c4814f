/*
 * Draws basketball shot markers onto a Canvas from a bound collection of ShotInformation through
 * an attached property. Setting Shots on a Canvas runs OnShotsChanged, which clears the canvas and
 * adds one 10-by-10 ellipse per shot. Each ellipse is coloured by team, filled for made shots,
 * outlined for misses, given a tooltip, and positioned from court coordinates. The canvas is
 * redrawn only when a different collection is assigned. Adding items to or removing items from the
 * same collection does not redraw it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SportsDataInterface.Domain.Sports.Basketball.Entities;
using SportsDataInterface.Presentation.Sports.Common.Domain;
using SportsDataInterface.Presentation.Sports.Common.Managers;

namespace SportsDataInterface.Presentation.Sports.Basketball
{
    public static class CanvasBehavior
    {
        /// <summary>
        /// The default value is null, and all drawing happens in the change callback registered
        /// here.
        /// </summary>
        public static readonly DependencyProperty ShotsProperty = DependencyProperty.RegisterAttached(
            "Shots",
            typeof(ObservableCollection<ShotInformation>),
            typeof(CanvasBehavior),
            new PropertyMetadata(null, OnShotsChanged)
        );

        public static ObservableCollection<ShotInformation> GetShots(Canvas obj)
        {
            return (ObservableCollection<ShotInformation>)obj.GetValue(ShotsProperty);
        }

        public static void SetShots(Canvas obj, ObservableCollection<ShotInformation> value)
        {
            obj.SetValue(ShotsProperty, value);
        }

        private static void OnShotsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as Canvas;

            // A null or wrongly typed value, or a target that is not a Canvas, returns early
            // without clearing, so the markers from the previous collection stay on screen.
            if (!(e.NewValue is ObservableCollection<ShotInformation> shots) || c == null)
                return;

            c.Children.Clear();

            foreach (var shotInformation in shots)
            {
                // A shot with no attributed team is drawn in a neutral gray. Otherwise the team's
                // UiColorHex from TeamResourceManager is used, and that string must be one
                // ColorConverter can parse or the conversion throws.
                string teamBackgroundColor = "#808080";
                if (shotInformation.AttributionTeam != null)
                    teamBackgroundColor = TeamResourceManager.Instance.GetTeamResourceElement(shotInformation.AttributionTeam.Id).UiColorHex;
                var teamBackgroundColorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(teamBackgroundColor));

                // The tooltip gives the shot type, then MISS for a miss, then the player's first
                // and last name in parentheses, such as "Layup MISS (First Last)". With no player,
                // the parentheses hold only a space.
                var ell = new Ellipse
                {
                    Width = 10,
                    Height = 10,
                    ToolTip = shotInformation.Type +
                              (shotInformation.Success ? " " : " MISS ") + "(" +
                              shotInformation.AttributionPlayer?.Metadata?.FirstName + " " + shotInformation.AttributionPlayer?.Metadata?.LastName + ")"
                };
                ToolTipService.SetInitialShowDelay(ell, 100);
                ToolTipService.SetBetweenShowDelay(ell, 100);

                // Made shots are solid discs, and missed shots are hollow rings in the same team
                // colour with a 2-pixel stroke.
                if (shotInformation.Success)
                {
                    ell.Fill = teamBackgroundColorBrush;
                }
                else
                {
                    ell.Fill = Brushes.Transparent;
                    ell.Stroke = teamBackgroundColorBrush;
                    ell.StrokeThickness = 2;
                }

                // Both converters receive 752 or 400 as their parameter, the same width and height
                // used below to mirror positions.
                double x = (double)new XCoordinateConverter().Convert(shotInformation.X, null, 752, System.Globalization.CultureInfo.CurrentCulture);
                double y = (double)new YCoordinateConverter().Convert(shotInformation.Y, null, 400, System.Globalization.CultureInfo.CurrentCulture);

                // An away shot at the right basket, or a home shot at the left basket, is mirrored
                // horizontally. Any other shot is mirrored vertically. For example, x 100 becomes
                // 652, and y 50 becomes 350.
                if (shotInformation.Period < 3)
                {
                    if ((shotInformation.IsAway && shotInformation.BasketSide == "right") || (shotInformation.IsAway == false && shotInformation.BasketSide == "left"))
                        x = 752 - x;
                    else
                        y = 400 - y;
                }
                else
                {
                    if ((shotInformation.IsAway && shotInformation.BasketSide == "right") || (shotInformation.IsAway == false && shotInformation.BasketSide == "left"))
                        x = 752 - x;
                    else
                        y = 400 - y;
                }

                // Canvas.Left and Canvas.Top place the ellipse's top-left corner at the computed
                // point, so the marker's centre lies 5 pixels to the right of and below it.
                Canvas.SetLeft(ell, x);
                Canvas.SetTop(ell, y);

                c.Children.Add(ell);
            }
        }
    }
}
