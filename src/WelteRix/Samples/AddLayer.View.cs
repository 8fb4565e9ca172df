// What AddLayer.xaml would give: built in code, since the phone stand-in loads no XAML.
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Com.Mapabc.Maps.Api;

namespace WelteRix.Samples
{
    public partial class AddLayer
    {
        internal Pivot Pivot;
        internal MMap map;
        internal Button button1, button2, button3, button4;

        /// <summary>
        /// All four buttons start collapsed, so the 地图 item shows only the map until their
        /// Visibility is changed.
        /// </summary>
        private void InitializeComponent()
        {
            TextBlock tool = new TextBlock { Text = "添加图层" };
            tool.Tap += this.TileLayer;
            this.map = new MMap { Name = "map" };
            this.button1 = new Button { Name = "button1", Content = "添加实时路况", Visibility = Visibility.Collapsed };
            this.button1.Click += this.AddTileLayer;
            this.button2 = new Button { Name = "button2", Content = "删除实时路况", Visibility = Visibility.Collapsed };
            this.button2.Click += this.RemoveTileLayer;
            this.button3 = new Button { Name = "button3", Content = "添加公交", Visibility = Visibility.Collapsed };
            this.button3.Click += this.AddTansitLayer;
            this.button4 = new Button { Name = "button4", Content = "删除公交", Visibility = Visibility.Collapsed };
            this.button4.Click += this.RemoveTansitLayer;
            this.Pivot = new Pivot { Name = "Pivot" };
            this.Pivot.Items.Add(new PivotItem { Header = "图层", Content = new StackPanel { Children = { tool } } });
            this.Pivot.Items.Add(new PivotItem { Header = "地图", Content = new StackPanel { Children = { this.map, this.button1, this.button2, this.button3, this.button4 } } });
            this.Content = this.Pivot;
        }
    }
}
