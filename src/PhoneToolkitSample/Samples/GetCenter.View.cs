// What GetCenter.xaml would give: built in code, since the phone stand-in loads no XAML.
using System.Windows.Controls;
using Com.Mapabc.Maps.Api;

namespace PhoneToolkitSample.Samples
{
    public partial class GetCenter
    {
        internal MMap MyMap;
        internal TextBlock CenterLngX, CenterLatY;

        private void InitializeComponent()
        {
            this.MyMap = new MMap { Name = "MyMap" };
            this.MyMap.MapLoaded += this.map_loaded;
            this.CenterLngX = new TextBlock { Name = "CenterLngX", Text = "中心点经度:" };
            this.CenterLatY = new TextBlock { Name = "CenterLatY", Text = "中心点纬度:" };
            this.Content = new StackPanel { Children = { this.MyMap, this.CenterLngX, this.CenterLatY } };
        }
    }
}
