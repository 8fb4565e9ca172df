/*
 * Shows the map's current center as longitude and latitude in two text blocks. Once the map raises
 * its loaded event, map_loaded subscribes to ViewportChanged, and each later viewport change reads
 * MyMap.Center and rewrites both labels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Com.Mapabc.Maps.Api;
using Com.Mapabc.Maps.Api.BaseTypes;
using Com.Mapabc.Maps.Api.Events;

namespace PhoneToolkitSample.Samples
{
    public partial class GetCenter : PhoneApplicationPage
    {
        public GetCenter()
        {
            InitializeComponent();
        }

        private void map_loaded(object sender, MapEventArgs e)
        {
            MyMap.ViewportChanged += new EventHandler<MapEventArgs>(MyMap_ViewportChanged);
        }
        private void MyMap_ViewportChanged(object sender, MapEventArgs e)
        {
            MLngLat center = MyMap.Center;
            //控件绑定CenterLngProperty,CenterLatProperty，属性无法绑定
            CenterLngX.Text = string.Format("中心点经度: {0}", System.Math.Round(center.LngX, 3));
            CenterLatY.Text = string.Format("中心点纬度: {0}", System.Math.Round(center.LatY, 3));
        }

    }
}
