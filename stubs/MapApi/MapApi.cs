// Stand-in for the map SDK: a small working replacement with the members that the pages, their
// views and the stand-in phone call. It computes for real; no tile or icon is fetched, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Com.Mapabc.Maps.Api.BaseTypes;
using Com.Mapabc.Maps.Api.Enums;
using Com.Mapabc.Maps.Api.Events;
using Com.Mapabc.Maps.Api.Layers;
using Com.Mapabc.Maps.Api.Overlays;

namespace Com.Mapabc.Maps.Api
{
    public class MMap : FrameworkElement
    {
        private const double Radius = 6378137;
        private const int MaxZoom = 18;
        private readonly List<MTileLayer> layers = new List<MTileLayer>();
        private MLngLat center = new MLngLat(116.397, 39.908);
        private MTip tip;
        private int zoom = 10;
        private MLngLat tipAt;

        public MMap() { this.Width = 480; this.Height = 640; }
        public List<MOverlay> Children { get; } = new List<MOverlay>();
        public event EventHandler<MapEventArgs> ViewportChanged;
        public event EventHandler<MapEventArgs> MapLoaded;

        public MLngLat Center
        {
            get { return this.center; }
            set { this.center = value; this.ViewportChanged?.Invoke(this, new MapEventArgs()); }
        }

        public void AddLayer(MTileLayer layer) { this.RemoveLayer(layer); this.layers.Add(layer); }
        public void RemoveLayer(MTileLayer layer) => this.layers.RemoveAll(l => l.LayerId == layer.LayerId);
        public void OpenTip(MLngLat point, MTip tip) { this.tip = tip; this.tipAt = point; }
        public void CloseTip() => this.tip = null;
        protected override void OnLoaded() => this.MapLoaded?.Invoke(this, new MapEventArgs());

        // Great-circle metres from each point to the next.
        public double[] CalculateDistance(MLngLatCollection points)
        {
            return points.Zip(points.Skip(1), (a, b) =>
            {
                double dLat = Rad(b.LatY - a.LatY), dLng = Rad(b.LngX - a.LngX);
                double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(Rad(a.LatY)) * Math.Cos(Rad(b.LatY)) * Math.Pow(Math.Sin(dLng / 2), 2);
                return 2 * Radius * Math.Asin(Math.Sqrt(h));
            }).ToArray();
        }

        // A pixel of the map, origin top-left, in spherical Mercator at the centre and zoom.
        public MLngLat FromScreenPixelToLngLat(Point pixel)
        {
            Point c = World(this.center, this.zoom);
            return LngLat(new Point(c.X + pixel.X - this.Width / 2, c.Y + pixel.Y - this.Height / 2), this.zoom);
        }

        // Centres on the overlays' points at the largest zoom at which all fit the map.
        public void SetFitview(MOverlay[] overlays)
        {
            Point[] p = overlays.SelectMany(o => o.Points).Select(l => World(l, 0)).ToArray();
            double left = p.Min(q => q.X), right = p.Max(q => q.X), top = p.Min(q => q.Y), bottom = p.Max(q => q.Y);
            int zoom = MaxZoom;
            while (zoom > 0 && ((right - left) * (1 << zoom) > this.Width || (bottom - top) * (1 << zoom) > this.Height))
            {
                zoom--;
            }
            this.zoom = zoom;
            this.Center = LngLat(new Point((left + right) / 2, (top + bottom) / 2), 0);
        }

        // A user's drag moves the map's content by dx, dy pixels.
        public override void OnDrag(double dx, double dy)
        {
            this.Center = this.FromScreenPixelToLngLat(new Point(this.Width / 2 - dx, this.Height / 2 - dy));
        }

        public override string Screen => this.ToString();

        public override string ToString()
        {
            return "map " + this.Name + ": center " + this.center + ", zoom " + this.zoom
                + "\n  layers: " + string.Join(" ", this.layers.Select(l => l.LayerId))
                + "\n  overlays: " + string.Join(" ", this.Children.Select(o => o.GetType().Name + "(" + string.Join(";", o.Points) + ")"))
                + (this.tip == null ? "" : "\n  tip: " + this.tip.Title + " / " + this.tip.ContentText + " at " + this.tipAt);
        }

        private static double Rad(double degrees) => degrees * Math.PI / 180;

        // Mercator pixel of the whole world, 256 << zoom pixels wide.
        private static Point World(MLngLat l, int zoom)
        {
            double size = 256 << zoom, lat = Rad(l.LatY);
            return new Point((l.LngX + 180) / 360 * size, (1 - Math.Log(Math.Tan(lat) + 1 / Math.Cos(lat)) / Math.PI) / 2 * size);
        }

        private static MLngLat LngLat(Point w, int zoom)
        {
            double size = 256 << zoom;
            return new MLngLat(w.X / size * 360 - 180, Math.Atan(Math.Sinh(Math.PI * (1 - 2 * w.Y / size))) * 180 / Math.PI);
        }
    }

    public static class Utilities
    {
        public static Color HexToColor(string hex)
        {
            int rgb = int.Parse(hex.TrimStart('#'), NumberStyles.HexNumber);
            return new Color(255, (byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }
    }
}

namespace Com.Mapabc.Maps.Api.BaseTypes
{
    public class MLngLat
    {
        public MLngLat(double lngX, double latY) { this.LngX = lngX; this.LatY = latY; }
        public double LngX { get; }
        public double LatY { get; }
        public override string ToString() => this.LngX.ToString("G15") + "," + this.LatY.ToString("G15");
    }

    public class MLngLatCollection : List<MLngLat> { }
}

namespace Com.Mapabc.Maps.Api.Overlays
{
    public abstract class MOverlay
    {
        public bool CanShowTip { get; set; }
        public abstract IEnumerable<MLngLat> Points { get; }
    }

    public class MMarker : MOverlay
    {
        public MMarker(MLngLat lngLat) { this.LngLat = lngLat; }
        public MLngLat LngLat { get; }
        public string IconURL { get; set; }
        public override IEnumerable<MLngLat> Points => new[] { this.LngLat };
    }

    public class MPolyline : MOverlay
    {
        public MLngLatCollection LngLats { get; set; }
        public Color LineColor { get; set; }
        public double LineThickness { get; set; }
        public override IEnumerable<MLngLat> Points => this.LngLats;
    }

    public class MTip
    {
        public string Title { get; set; }
        public string ContentText { get; set; }
        public Color ContentFontColor { get; set; }
        public Color ContentFillColor { get; set; }
        public Color TitleFontColor { get; set; }
        public Color TitleFillColor { get; set; }
        public FontFamily ContentFontFamily { get; set; }
        public FontFamily TitleFontFamily { get; set; }
        public FontWeight ContentFontWeight { get; set; }
        public FontWeight TitleFontWeight { get; set; }
        public double ContentFontSize { get; set; }
        public double TitleFontSize { get; set; }
        public double ContentFillOpacity { get; set; }
        public double TitleFillOpacity { get; set; }
        public double StrokeThickness { get; set; }
        public Size Size { get; set; }
    }
}

namespace Com.Mapabc.Maps.Api.Layers
{
    public class MTileLayer
    {
        public MTileLayer(MTileLayerType type) { this.Type = type; }
        public MTileLayerType Type { get; }
        public string LayerId { get; set; }
    }
}

namespace Com.Mapabc.Maps.Api.Enums
{
    public enum MTileLayerType { ROADELECTRONAVI, TRANSITVECTOR }
}

namespace Com.Mapabc.Maps.Api.Events
{
    public class MapEventArgs : EventArgs { }
}
