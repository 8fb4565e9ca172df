// What MapTool.xaml would give: built in code, since the phone stand-in loads no XAML.
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Com.Mapabc.Maps.Api;

namespace WelteRix.Samples
{
    public partial class MapTool
    {
        internal Pivot Pivot;
        internal MMap map;
        internal TextBlock textBlock1, textBlock2, textBlock3, textBlock4, textBlock5, textBlock6;
        internal TextBox LngX, LatY, CoorsXY, Result, Pixel, LngLat;
        internal Button button1, button2, button3;

        /// <summary>
        /// Label and Box build every label and text box collapsed, like the three buttons, so the
        /// 地图 item starts with only the map visible.
        /// </summary>
        private void InitializeComponent()
        {
            TextBlock Label(string name, string text) => new TextBlock { Name = name, Text = text, Visibility = Visibility.Collapsed };
            TextBox Box(string name) => new TextBox { Name = name, Visibility = Visibility.Collapsed };
            TextBlock marker = new TextBlock { Text = "添加点标记" };
            marker.Tap += this.addLocationMarker;
            TextBlock distance = new TextBlock { Text = "计算距离" };
            distance.Tap += this.CalculateDistance;
            TextBlock pixel = new TextBlock { Text = "屏幕坐标转经纬度" };
            pixel.Tap += this.LngLatToContainerPixel;
            this.map = new MMap { Name = "map" };
            this.textBlock1 = Label("textBlock1", "经度");
            this.LngX = Box("LngX");
            this.textBlock2 = Label("textBlock2", "纬度");
            this.LatY = Box("LatY");
            this.button1 = new Button { Name = "button1", Content = "添加标记", Visibility = Visibility.Collapsed };
            this.button1.Click += this.addMarker;
            this.textBlock3 = Label("textBlock3", "坐标串 lng,lat;lng,lat;");
            this.CoorsXY = Box("CoorsXY");
            this.textBlock4 = Label("textBlock4", "距离(米)");
            this.Result = Box("Result");
            this.button2 = new Button { Name = "button2", Content = "计算", Visibility = Visibility.Collapsed };
            this.button2.Click += this.Calculate;
            this.textBlock5 = Label("textBlock5", "屏幕坐标 x,y");
            this.Pixel = Box("Pixel");
            this.button3 = new Button { Name = "button3", Content = "转换", Visibility = Visibility.Collapsed };
            this.button3.Click += this.FromScreenPixelToLngLat;
            this.textBlock6 = Label("textBlock6", "经纬度");
            this.LngLat = Box("LngLat");
            this.Pivot = new Pivot { Name = "Pivot" };
            this.Pivot.Items.Add(new PivotItem { Header = "地图工具", Content = new StackPanel { Children = { marker, distance, pixel } } });
            this.Pivot.Items.Add(new PivotItem
            {
                Header = "地图",
                Content = new StackPanel
                {
                    Children =
                    {
                        this.map, this.textBlock1, this.LngX, this.textBlock2, this.LatY, this.button1, this.textBlock3, this.CoorsXY,
                        this.textBlock4, this.Result, this.button2, this.textBlock5, this.Pixel, this.button3, this.textBlock6, this.LngLat
                    }
                }
            });
            this.Content = this.Pivot;
        }
    }
}
