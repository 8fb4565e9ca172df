// What Tip.xaml would give: built in code, since the phone stand-in loads no XAML.
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Com.Mapabc.Maps.Api;

namespace WelteRix.Samples
{
    public partial class Tip
    {
        internal Pivot Pivot;
        internal MMap map;
        internal Button button3, button4;

        /// <summary>
        /// Both buttons start collapsed, so the 地图 item shows only the map until their Visibility
        /// is changed.
        /// </summary>
        private void InitializeComponent()
        {
            TextBlock tool = new TextBlock { Text = "添加信息窗体" };
            tool.Tap += this.AddTip;
            this.map = new MMap { Name = "map" };
            this.button3 = new Button { Name = "button3", Content = "打开信息窗体", Visibility = Visibility.Collapsed };
            this.button3.Click += this.openMapTip;
            this.button4 = new Button { Name = "button4", Content = "关闭信息窗体", Visibility = Visibility.Collapsed };
            this.button4.Click += this.closeMapTip;
            this.Pivot = new Pivot { Name = "Pivot" };
            this.Pivot.Items.Add(new PivotItem { Header = "信息窗体", Content = new StackPanel { Children = { tool } } });
            this.Pivot.Items.Add(new PivotItem { Header = "地图", Content = new StackPanel { Children = { this.map, this.button3, this.button4 } } });
            this.Content = this.Pivot;
        }
    }
}
