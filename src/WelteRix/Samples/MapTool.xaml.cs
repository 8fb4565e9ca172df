/*
 * Offers three map tools on a pivot. One places a marker at typed coordinates. One measures
 * distances along a typed list of points and draws them as a polyline. The third converts a screen
 * point to longitude and latitude. Each tool's menu handler first calls Hidden to collapse every
 * input control, then shows only its own controls and button and switches to pivot page 1. Tapping
 * the map writes the tap position into Pixel, which FromScreenPixelToLngLat later parses. Parse
 * errors in each tool are caught and reported with a message box, and the back key on page 1
 * returns to page 0.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Com.Mapabc.Maps.Api;
using Com.Mapabc.Maps.Api.BaseTypes;
using Com.Mapabc.Maps.Api.Overlays;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;

namespace WelteRix.Samples
{
    public partial class MapTool : PhoneApplicationPage
    {
        public MapTool()
        {
            InitializeComponent();
            // Subscribed in the constructor, so Pixel is updated on every tap, even while its tool
            // is hidden.
            map.Tap += new EventHandler<System.Windows.Input.GestureEventArgs>(map_Tap);
        }
        /// <summary>
        /// map获取点击屏幕坐标 
        /// </summary>
        private void map_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Position is relative to the map control. For example, a tap 120 units right and 80
            // down writes "120,80", the comma-separated form that FromScreenPixelToLngLat splits.
            System.Windows.Point p = e.GetPosition(map);
            Pixel.Text = p.X.ToString() + "," + p.Y.ToString();
        }

        private void addLocationMarker(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Hidden runs first so controls from a previously chosen tool do not stay visible.
            Hidden();
            textBlock1.Visibility = System.Windows.Visibility.Visible;
            LngX.Visibility = System.Windows.Visibility.Visible;
            textBlock2.Visibility = System.Windows.Visibility.Visible;
            LatY.Visibility = System.Windows.Visibility.Visible;
            button1.Visibility = System.Windows.Visibility.Visible;
            Pivot.SelectedIndex = 1;
        }

        //地图上添加自定义点标记。
        private void addMarker(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clearing removes every overlay, including a polyline drawn by Calculate, so only
                // the new marker remains.
                this.map.Children.Clear();
                // double.Parse throws on empty or non-numeric text, which shows the input message.
                // LngX is longitude and LatY is latitude.
                MMarker marker = new MMarker(new MLngLat(double.Parse(LngX.Text), double.Parse(LatY.Text)))
                {
                    IconURL = "http://code.example/images/lan_1.png",
                    CanShowTip = false
                };
                this.map.Children.Add(marker);
                this.map.Center = marker.LngLat;
                // The map is centered on the marker and then fitted to an array holding only that
                // marker.
                this.map.SetFitview(new MOverlay[] { marker });
            }
            catch (Exception)
            {
                MessageBox.Show("请输入正确的经纬度!");
            }
        }

        private void CalculateDistance(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Hidden();
            textBlock3.Visibility = System.Windows.Visibility.Visible;
            CoorsXY.Visibility = System.Windows.Visibility.Visible;
            textBlock4.Visibility = System.Windows.Visibility.Visible;
            Result.Visibility = System.Windows.Visibility.Visible;
            button2.Visibility = System.Windows.Visibility.Visible;
            Pivot.SelectedIndex = 1;
        }

        private void Calculate(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears any earlier marker or polyline before the new line is drawn.
                this.map.Children.Clear();
                MLngLatCollection ltc = new MLngLatCollection();
                string sxy = CoorsXY.Text;
                string[] stra = sxy.Split(';');
                // Empty input splits into one empty string and does not end with ';', so length
                // stays 1. double.Parse("") then throws and the message appears.
                int length = stra.Length;
                // For "116.39,39.9;116.40,39.91;" the split gives three parts, the last one empty.
                // The trailing ';' check drops it, so length becomes 2.
                if (sxy.EndsWith(";"))
                {
                    length = length - 1;
                }
                string[] hold;
                for (int j = 0; j < length; j++)
                {
                    // Only the first two fields are used, as longitude and latitude. A pair without
                    // a comma makes hold[1] throw, which shows the input message.
                    hold = stra[j].Split(',');
                    ltc.Add(new MLngLat(double.Parse(hold[0]), double.Parse(hold[1])));
                }
                double[] dt = this.map.CalculateDistance(ltc);
                string distanceText = "";
                for (int i = 0; i < dt.Length; i++)
                {
                    // Each value is followed by a comma, so two values give "a,b," with a trailing
                    // comma. An empty array leaves Result empty.
                    distanceText = distanceText + dt[i] + ",";
                }
                Result.Text = distanceText;
                MPolyline ml = new MPolyline();
                // The collection used for measuring becomes the polyline's points, so the drawn
                // line follows the measured path.
                ml.LngLats = ltc;
                ml.LineColor = Utilities.HexToColor("#022672");
                ml.LineThickness = 3;
                ml.CanShowTip = false;
                this.map.Children.Add(ml);
                this.map.SetFitview(new MOverlay[] { ml });
            }
            catch (Exception)
            {
                MessageBox.Show("请输入正确的经纬度!");
            }
        }

        private void LngLatToContainerPixel(object sender, System.Windows.Input.GestureEventArgs e)
        {
            Hidden();
            textBlock5.Visibility = System.Windows.Visibility.Visible;
            Pixel.Visibility = System.Windows.Visibility.Visible;
            button3.Visibility = System.Windows.Visibility.Visible;
            textBlock6.Visibility = System.Windows.Visibility.Visible;
            LngLat.Visibility = System.Windows.Visibility.Visible;
            Pivot.SelectedIndex = 1;
        }

        private void FromScreenPixelToLngLat(object sender, RoutedEventArgs e)
        {
            try
            {
                // Expects "x,y" as written by map_Tap or typed by the user. Without a comma,
                // poslist[1] throws and the screen-coordinate message is shown.
                string[] poslist = Pixel.Text.Split(',');
                MLngLat ll = this.map.FromScreenPixelToLngLat(new Point(double.Parse(poslist[0]), double.Parse(poslist[1])));
                LngLat.Text = ll.LngX.ToString() + "," + ll.LatY.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("请输入正确的屏幕坐标!");
            }
        }

        private void Hidden()
        {
            textBlock1.Visibility = System.Windows.Visibility.Collapsed;
            LngX.Visibility = System.Windows.Visibility.Collapsed;
            textBlock2.Visibility = System.Windows.Visibility.Collapsed;
            LatY.Visibility = System.Windows.Visibility.Collapsed;
            button1.Visibility = System.Windows.Visibility.Collapsed;
            textBlock3.Visibility = System.Windows.Visibility.Collapsed;
            CoorsXY.Visibility = System.Windows.Visibility.Collapsed;
            textBlock4.Visibility = System.Windows.Visibility.Collapsed;
            Result.Visibility = System.Windows.Visibility.Collapsed;
            button2.Visibility = System.Windows.Visibility.Collapsed;
            textBlock5.Visibility = System.Windows.Visibility.Collapsed;
            Pixel.Visibility = System.Windows.Visibility.Collapsed;
            button3.Visibility = System.Windows.Visibility.Collapsed;
            textBlock6.Visibility = System.Windows.Visibility.Collapsed;
            LngLat.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Same back-key rule as the other sample pages: on page 1 the press is cancelled and page
        /// 0 is shown.
        /// </summary>
        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            if (Pivot.SelectedIndex == 1)
            {
                e.Cancel = true;
                Pivot.SelectedIndex = 0;
            }
        }
    }
}
