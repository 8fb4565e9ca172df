/*
 * Adds and removes two tile layers on the map: a real-time traffic layer and a transit layer. Each
 * layer is a field created with the page, so the instance that was added is the same one passed to
 * RemoveLayer. Tapping the TileLayer item shows the four buttons and switches the pivot to page 1.
 * The back key on that page returns to page 0 instead of leaving. Hidden collapses the buttons
 * again.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using Com.Mapabc.Maps.Api;
using Com.Mapabc.Maps.Api.Layers;
using Com.Mapabc.Maps.Api.Enums;

namespace WelteRix.Samples
{
    public partial class AddLayer : PhoneApplicationPage
    {
        public AddLayer()
        {
            InitializeComponent();
        }
        private void TileLayer(object sender, System.Windows.Input.GestureEventArgs e)
        {
            button1.Visibility = System.Windows.Visibility.Visible;
            button2.Visibility = System.Windows.Visibility.Visible;
            button3.Visibility = System.Windows.Visibility.Visible;
            button4.Visibility = System.Windows.Visibility.Visible;
            // Index 1 is the pivot page that holds the buttons, and OnBackKeyPress checks this
            // same index.
            Pivot.SelectedIndex = 1;
        }

        //添加和删除实时路况图层。
        MTileLayer tilelayer = new MTileLayer(MTileLayerType.ROADELECTRONAVI);

        /// <summary>
		/// 添加实时路况图层
        /// </summary>
        private void AddTileLayer(object sender, RoutedEventArgs e)
        {
            // The id is set before adding, on the same field instance that RemoveTileLayer later
            // passes to the map.
            tilelayer.LayerId = "traffic";
            this.map.AddLayer(tilelayer);
        }


		/// <summary>
		/// 删除实时路况图层
        /// </summary>
        private void RemoveTileLayer(object sender, RoutedEventArgs e)
        {
            // Passes the field instance that AddTileLayer added, so the map is asked to remove
            // that exact object.
            this.map.RemoveLayer(tilelayer);
        }
        
        //添加和删除公交图层
        MTileLayer transitlayer = new MTileLayer(MTileLayerType.TRANSITVECTOR);

        /// <summary>
		/// 添加公交图层
        /// </summary>
        private void AddTansitLayer(object sender, RoutedEventArgs e)
        {
            // Mirrors the traffic layer: the id "transit" is set on the field instance before it
            // is added.
            transitlayer.LayerId = "transit";
            this.map.AddLayer(transitlayer);
        }
        
        /// <summary>
		/// 删除公交图层
        /// </summary>
        private void RemoveTansitLayer(object sender, RoutedEventArgs e)
        {
            this.map.RemoveLayer(transitlayer);
        }

        private void Hidden()
        {
            button1.Visibility = System.Windows.Visibility.Collapsed;
            button2.Visibility = System.Windows.Visibility.Collapsed;
            button3.Visibility = System.Windows.Visibility.Collapsed;
            button4.Visibility = System.Windows.Visibility.Collapsed;
        }

        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            // On the button page the back press is cancelled and page 0 is selected, keeping the
            // user on this screen. On page 0 the press is not cancelled, so normal back navigation
            // follows.
            if (Pivot.SelectedIndex == 1)
            {
                e.Cancel = true;
                Pivot.SelectedIndex = 0;
            }
        }
    }
}
