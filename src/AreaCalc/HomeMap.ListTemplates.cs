/*
 * Builds the row templates for three lists: saved areas, place search results and selectable
 * points. Each method returns a DataTemplate whose factory lambda creates a fresh ViewCell. Each
 * label or switch in that cell is bound by property-name string to the row's item. PointObj
 * carries the two properties that the point template binds to.
 */
using AreaCalc.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AreaCalc
{
    public partial class HomeMap : ContentPage
    {
        // Row layout for the saved-area list: unit name and area side by side.
        private static DataTemplate CreateAreaItemTemplate()
        {
            // The lambda runs once for each cell the list creates, so every row gets its own
            // views; views cannot be shared between rows.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The fixed 150-unit first column lines unit names up across rows, and the star
                // column gives the area all remaining width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(150) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var lblUnitName = new Label
                {
                    Margin = new Thickness(2),
                    TextColor = Color.Black
                };
                // The path is resolved against each row's BindingContext; a name with no matching
                // property leaves the label empty instead of throwing.
                lblUnitName.SetBinding(Label.TextProperty, "UnitName");
                Grid.SetColumn(lblUnitName, 0);
                grid.Children.Add(lblUnitName);

                var lblAreaValue = new Label
                {
                    Margin = new Thickness(2),
                    TextColor = Color.Red
                };
                // Area is shown through default string conversion, since no StringFormat or
                // converter is set.
                lblAreaValue.SetBinding(Label.TextProperty, "Area");
                Grid.SetColumn(lblAreaValue, 1);
                grid.Children.Add(lblAreaValue);

                return new ViewCell { View = grid };
            });
        }

        // Row layout for the place search results: name with a smaller remark below.
        private static DataTemplate CreatePlaceItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Vertical
                };

                var lblName = new Label
                {
                    Margin = new Thickness(2),
                    TextColor = Color.Black
                };
                lblName.SetBinding(Label.TextProperty, "Name");
                stack.Children.Add(lblName);

                var lblRemark = new Label
                {
                    Margin = new Thickness(2),
                    TextColor = Color.Red,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                lblRemark.SetBinding(Label.TextProperty, "Remark");
                stack.Children.Add(lblRemark);

                return new ViewCell { View = stack };
            });
        }

        // Row layout for the point list: a switch to select the point and its name.
        private static DataTemplate CreatePointItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Auto columns size to their content, so the switch and the name sit side by side
                // with only the label's 5-unit left margin between them.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var swSelected = new Switch();
                // TwoWay means toggling the switch writes back into IsSelected on the bound item,
                // so the chosen points can be read from the item collection.
                swSelected.SetBinding(Switch.IsToggledProperty, new Binding("IsSelected", BindingMode.TwoWay));
                Grid.SetColumn(swSelected, 0);
                grid.Children.Add(swSelected);

                var lblPointName = new Label
                {
                    Margin = new Thickness(5, 0, 0, 0),
                    LineBreakMode = LineBreakMode.NoWrap,
                    TextColor = Color.Green
                };
                lblPointName.SetBinding(Label.TextProperty, "PointName");
                Grid.SetColumn(lblPointName, 1);
                grid.Children.Add(lblPointName);

                return new ViewCell { View = grid };
            });
        }
    }

    /// <summary>
    /// Its property names must match the binding strings "IsSelected" and "PointName" exactly, or
    /// the switch and label stay unbound.
    /// </summary>
    public class PointObj
    {
        public bool IsSelected { get; set; }
        public string PointName { get; set; }
    }
}
