/*
 * Opens and closes an information window (MTip) at a fixed coordinate on the map. Tapping the
 * AddTip item shows the open and close buttons and moves the pivot to page 1, where the back key
 * returns to page 0 instead of leaving. openMapTip builds and styles a new tip on every tap,
 * setting the content and title separately, then hands it to map.OpenTip. closeMapTip calls
 * map.CloseTip.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using Com.Mapabc.Maps.Api;
using Com.Mapabc.Maps.Api.BaseTypes;
using Com.Mapabc.Maps.Api.Overlays;
using Com.Mapabc.Maps.Api.Events;

namespace WelteRix.Samples
{
    public partial class Tip : PhoneApplicationPage
    {
        public Tip()
        {
            InitializeComponent();
        }
        private void AddTip(object sender, System.Windows.Input.GestureEventArgs e)
        {
            button3.Visibility = System.Windows.Visibility.Visible;
            button4.Visibility = System.Windows.Visibility.Visible;
            Pivot.SelectedIndex = 1;
        }
        //打开信息窗体
        //测试使用默认的素材和完成样式定制。
        private void openMapTip(object sender, RoutedEventArgs e)
        {
            // A new MTip is built on each tap and no reference is kept, so closing goes through
            // map.CloseTip rather than through this object.
            MTip tip = new MTip();
            tip.ContentText = "信息窗体的内容";
            tip.ContentFontColor = System.Windows.Media.Colors.Black;
            tip.ContentFontFamily = new System.Windows.Media.FontFamily("NSimsun");
            tip.ContentFontSize = 12;
            tip.ContentFontWeight = System.Windows.FontWeights.Normal;
            tip.ContentFillColor = System.Windows.Media.Colors.White;
            // The content fill is 80% opaque, while the title fill below is fully opaque at 1.
            tip.ContentFillOpacity = 0.8;
            
            tip.Title = "信息窗体的标题";
            tip.TitleFontColor = System.Windows.Media.Colors.Black;
            tip.TitleFontFamily = new System.Windows.Media.FontFamily("NSimsun");
            tip.TitleFontSize = 15;
            tip.TitleFontWeight = System.Windows.FontWeights.Bold;
            tip.TitleFillColor = System.Windows.Media.Colors.White;
            tip.TitleFillOpacity = 1;

            tip.StrokeThickness = 3;

            tip.Size = new Size(200, 80);

            // The coordinate is given longitude first, then latitude, matching the LngX, LatY
            // order of MLngLat.
            map.OpenTip(new MLngLat(116.204518485069, 39.8485546373702), tip);
        }

        //关闭信息窗体
        private void closeMapTip(object sender, RoutedEventArgs e)
        {
            map.CloseTip();
        }

        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            // On page 1 the back press is cancelled and page 0 is shown. On page 0 normal back
            // navigation proceeds.
            if (Pivot.SelectedIndex == 1)
            {
                e.Cancel = true;
                Pivot.SelectedIndex = 0;
            }
        }
    }
}
