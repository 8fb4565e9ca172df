/*
 * Runs sample pages end to end through PhoneHost's Main and reads back the text screens it prints.
 * Play swaps Console's input and output for strings, so one call launches the app, navigates,
 * plays every line and returns the exit code. Tests then check the map's centre, zoom, layers,
 * overlays and tip, text box values and printed messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using WelteRix;
using Xunit;

namespace WelteRix.Tests
{
    // Each job played through the stand-in phone, as a user would. Application.Current is static,
    // so the tests sit in one class and run one at a time.
    public class JobTests
    {
        // The exit code, and the screen first shown followed by the screen after each line.
        private static (int Code, string[] Screens) Play(string page, params string[] lines)
        {
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", lines)));
            Console.SetOut(output);
            int code = PhoneHost.Program.Main(new[] { page });
            // Main writes "> " before each line it reads. So screens[0] is the start screen, or
            // the error that ended the app. Each screens[i] begins with line i, then any message,
            // then the screen after it.
            return (code, output.ToString().Split("> "));
        }

        [Fact]
        public void StartShowsThePageOnceNavigatedAndAnUnknownPageEndsTheApp()
        {
            (int code, string[] screens) = Play("/Samples/Tip.xaml");
            Assert.Equal(0, code);
            Assert.Contains("添加信息窗体", screens[0]);
            Assert.Same(((App)Application.Current).RootFrame, Application.Current.RootVisual);

            (code, screens) = Play("/Samples/Nope.xaml", "back");
            // No page class matches the path, so Navigate throws after raising NavigationFailed.
            // The exception leaves Application.Run, and Main prints its message and returns 1
            // before it reads "back".
            Assert.Equal(1, code);
            Assert.Contains("No page at /Samples/Nope.xaml", screens[0]);
            Assert.Null(Application.Current.RootVisual);
        }

        [Fact]
        public void AddLayerAddsAndRemovesOneLayerPerId()
        {
            (int code, string[] s) = Play("/Samples/AddLayer.xaml", "tap 添加图层", "click button1", "click button1", "click button3", "click button2", "click button4");
            Assert.DoesNotContain("button1", s[0]);
            Assert.Contains("[添加实时路况]", s[1]);
            // s[3] follows the second click on button1. AddLayer first removes any layer with the
            // same LayerId, so the id is listed once.
            Assert.Contains("layers: traffic\n", s[3]);
            Assert.Contains("layers: traffic transit\n", s[4]);
            Assert.Contains("layers: transit\n", s[5]);
            Assert.Contains("layers: \n", s[6]);
        }

        [Fact]
        public void MapToolMarkerReplacesOverlaysAndIsFittedAtHighestZoom()
        {
            (int code, string[] s) = Play("/Samples/MapTool.xaml", "tap 计算距离", "type CoorsXY 116.1,39.8;116.2,39.9;", "click button2", "back",
                "tap 添加点标记", "type LngX 116.39", "click button1", "type LatY 39.9", "click button1");
            Assert.DoesNotContain("CoorsXY", s[5]);
            Assert.StartsWith("click button1\n请输入正确的经纬度!\n", s[7]);
            // A lone marker spans zero pixels, so SetFitview's loop never lowers the zoom from
            // MaxZoom 18, and the centre comes back as the point itself.
            Assert.Contains("center 116.39,39.9, zoom 18\n", s[9]);
            Assert.Contains("overlays: MMarker(116.39,39.9)\n", s[9]);
        }

        [Fact]
        public void MapToolDistanceMeasuresEachLegDrawsAndFitsTheLine()
        {
            (int code, string[] s) = Play("/Samples/MapTool.xaml", "tap 计算距离", "type CoorsXY 116.1,39.8;116.2,39.9;116.2,40;", "click button2", "type CoorsXY 116.1,39.8;116.1,39.9", "click button2");
            double[] legs = s[3].Split("Result: ")[1].Split('\n')[0].Split(',').Where(v => v != "").Select(double.Parse).ToArray();
            // First leg: 0.1° of latitude is about 11.13 km and 0.1° of longitude near 39.85° is
            // about 8.55 km, which gives about 14.0 km. Second leg: 6378137 × 0.1 × π / 180 ≈
            // 11131.9 m.
            Assert.Equal(new[] { 14.0, 11.1 }, legs.Select(m => Math.Round(m / 1000, 1)));
            // At zoom 0 the line is about 0.185 px tall. At zoom 12 that is about 759 px, over the
            // 640 px height; at zoom 11 it is about 380 px, so the fit stops at 11.
            Assert.Contains("zoom 11\n", s[3]);
            Assert.Contains("overlays: MPolyline(116.1,39.8;116.2,39.9;116.2,40)\n", s[3]);
            Assert.Matches("Result: 111[0-9.]+,\n", s[5]);

            (code, s) = Play("/Samples/MapTool.xaml", "tap 计算距离", "type CoorsXY 116.1;116.2,39.9", "click button2", "back");
            Assert.Equal(0, code);
            Assert.StartsWith("click button2\n请输入正确的经纬度!\n", s[3]);
        }

        [Fact]
        public void MapToolTurnsATappedPixelIntoLngLat()
        {
            (int code, string[] s) = Play("/Samples/MapTool.xaml", "tap 屏幕坐标转经纬度", "tap map", "click button3", "tap map 0 0", "click button3", "type Pixel abc", "click button3");
            Assert.Contains("Pixel: 240,320\n", s[2]);
            double[] center = s[3].Split("LngLat: ")[1].Split('\n')[0].Split(',').Select(double.Parse).ToArray();
            Assert.Equal(new[] { 116.397, 39.908 }, center.Select(v => Math.Round(v, 9)));
            // Pixel 0,0 lies 240 px left of centre at zoom 10, where the world is 262144 px wide:
            // 116.397 − 240 / 262144 × 360 = 116.067410156.
            Assert.Matches(@"LngLat: 116\.067410156\d*,40\.2442638", s[5]);
            Assert.StartsWith("click button3\n请输入正确的屏幕坐标!\n", s[7]);
        }

        [Fact]
        public void TipOpensAtItsPointAndCloses()
        {
            (int code, string[] s) = Play("/Samples/Tip.xaml", "tap 添加信息窗体", "click button3", "click button4");
            Assert.Contains("tip: 信息窗体的标题 / 信息窗体的内容 at 116.204518485069,39.8485546373702\n", s[2]);
            Assert.DoesNotContain("tip:", s[3]);
        }

        [Fact]
        public void GetCenterShowsTheCentreRoundedAfterEachMove()
        {
            (int code, string[] s) = Play("/PhoneToolkitSample;component/Samples/GetCenter.xaml", "drag MyMap 100 0");
            // Navigate takes PhoneToolkitSample from before ";component/" and loads
            // PhoneToolkitSample.Samples.GetCenter from it. Dragging 100 px right recentres on
            // pixel 140,320, about 0.137° west at zoom 10, so 116.2597 shows as 116.26.
            Assert.Contains("中心点经度: 116.26\n中心点纬度: 39.908\n", s[1]);
        }

        [Fact]
        public void BackReturnsToTheToolListThenClosesTheApp()
        {
            foreach (string page in new[] { "AddLayer", "MapTool", "Tip" })
            {
                (int code, string[] s) = Play("/Samples/" + page + ".xaml", "tap " + (page == "AddLayer" ? "添加图层" : page == "Tip" ? "添加信息窗体" : "计算距离"), "back", "back", "back");
                Assert.Equal(0, code);
                Assert.DoesNotContain("== 地图 ==", s[2]);
                Assert.Contains("(the app has closed)", s[3]);
                // The second back closes the app, and Main returns before reading the third. The
                // output therefore holds only the start screen and three echoed lines.
                Assert.Equal(4, s.Length);
            }
        }
    }
}
