// Stand-in for the Windows Phone 8 runtime: the members that the app, its views and the stand-in
// phone call, and no others. Nothing is drawn; Screen tells what the phone's screen shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace System.Windows
{
    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public Host Host { get; } = new Host();
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // The phone's dispatcher: an exception from a handler goes to UnhandledException, and
        // on, ending the app, when that leaves it unhandled.
        public void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs();
                this.UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                {
                    throw;
                }
            }
        }
    }

    public class Host { public Settings Settings { get; } = new Settings(); }
    public class Settings { public bool EnableFrameRateCounter { get; set; } }
    public class ApplicationUnhandledExceptionEventArgs : EventArgs { public bool Handled { get; set; } }
    public class RoutedEventArgs : EventArgs { }
    public enum Visibility { Visible, Collapsed }
    public record struct Point(double X, double Y);
    public record struct Size(double Width, double Height);
    /// <summary>
    /// FontWeight is an empty class here, so Normal and Bold differ only as objects; in
    /// Silverlight, FontWeight is a struct.
    /// </summary>
    public class FontWeight { }
    public static class FontWeights { public static readonly FontWeight Normal = new FontWeight(), Bold = new FontWeight(); }
    /// <summary>
    /// This only writes the text to the console and returns nothing. The Windows Phone
    /// MessageBox.Show opens a modal dialog and returns a MessageBoxResult.
    /// </summary>
    public static class MessageBox { public static void Show(string text) => Console.WriteLine(text); }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
        public event EventHandler<GestureEventArgs> Tap;
        public void OnTap(Point position) => this.Tap?.Invoke(this, new GestureEventArgs(position));
        public virtual void OnDrag(double dx, double dy) { }
        protected internal virtual void OnLoaded() { }

        // What the screen shows of the element itself, if anything.
        public virtual string Screen => null;

        // The elements inside it; with all false, only those that can be on screen.
        public virtual IEnumerable<UIElement> Parts(bool all) => Enumerable.Empty<UIElement>();

        // The element and all inside it; with all false, only what is on screen.
        public IEnumerable<UIElement> Walk(bool all)
        {
            if (!all && this.Visibility == Visibility.Collapsed)
            {
                return Enumerable.Empty<UIElement>();
            }
            return this.Parts(all).Where(p => p != null).SelectMany(p => p.Walk(all)).Prepend(this);
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
        public override IEnumerable<UIElement> Parts(bool all) => new[] { this.Content as UIElement };
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;
        public void OnClick() => this.Click?.Invoke(this, new RoutedEventArgs());
        public override string Screen => "[" + this.Content + "]";
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public override string Screen => this.Text;
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
        public override string Screen => this.Name + ": " + this.Text;
    }

    public class StackPanel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
        public override IEnumerable<UIElement> Parts(bool all) => this.Children;
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs
    {
        private readonly Point position;
        public GestureEventArgs(Point position) { this.position = position; }

        // There is no layout: the position is the one on the tapped element.
        public Point GetPosition(UIElement relativeTo) => this.position;
    }
}

namespace System.Windows.Media
{
    public record struct Color(byte A, byte R, byte G, byte B);
    public record FontFamily(string Source);

    public static class Colors
    {
        public static Color Black => new Color(255, 0, 0, 0);
        public static Color White => new Color(255, 255, 255, 255);
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }
    public class NavigationFailedEventArgs : EventArgs { public bool Handled { get; set; } }
}

namespace System.Windows.Ink { internal class Stroke { } }
namespace System.Windows.Media.Animation { internal class Storyboard { } }
namespace System.Windows.Resources { internal class StreamResourceInfo { } }
namespace System.Windows.Controls.Primitives { internal class Popup { } }
namespace System.Windows.Documents { internal class Run { } }

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        protected internal virtual void OnBackKeyPress(CancelEventArgs e) { }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Shows the page that the URI names: /Samples/X.xaml in the app's assembly,
        // /Asm;component/Samples/X.xaml in Asm; then lets all its elements know it has loaded.
        public void Navigate(Uri uri)
        {
            // Here the page is built, Navigated is raised and every element is loaded before the
            // call returns, and nothing is returned. The real frame's Navigate returns a bool and
            // completes asynchronously.
            string path = uri.OriginalString;
            string assembly = Application.Current.GetType().Assembly.GetName().Name;
            int i = path.IndexOf(";component/");
            if (i > 0)
            {
                assembly = path.Substring(1, i - 1);
                path = path.Substring(i + 10);
            }
            Type page = Type.GetType(assembly + path.Replace(".xaml", "").Replace('/', '.') + ", " + assembly);
            if (page == null || !page.IsSubclassOf(typeof(PhoneApplicationPage)))
            {
                NavigationFailedEventArgs e = new NavigationFailedEventArgs();
                this.NavigationFailed?.Invoke(this, e);
                if (!e.Handled)
                {
                    throw new ArgumentException("No page at " + uri);
                }
                return;
            }
            this.Content = Activator.CreateInstance(page);
            this.Navigated?.Invoke(this, new NavigationEventArgs());
            foreach (UIElement element in ((UIElement)this.Content).Walk(true))
            {
                element.OnLoaded();
            }
        }

        // The back key: unless the page cancels it, the app (which has one page) closes.
        // True when it closed.
        public bool BackKey()
        {
            CancelEventArgs e = new CancelEventArgs();
            ((PhoneApplicationPage)this.Content).OnBackKeyPress(e);
            if (!e.Cancel)
            {
                PhoneApplicationService.Current.Close();
            }
            return !e.Cancel;
        }
    }

    public class Pivot : FrameworkElement
    {
        public List<PivotItem> Items { get; } = new List<PivotItem>();
        public int SelectedIndex { get; set; }
        public override IEnumerable<UIElement> Parts(bool all) => all ? this.Items : this.Items.Skip(this.SelectedIndex).Take(1);
    }

    public class PivotItem : ContentControl
    {
        public object Header { get; set; }
        public override string Screen => "== " + this.Header + " ==";
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }
        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;
        public void Launch() => this.Launching?.Invoke(this, new LaunchingEventArgs());
        public void Close() => this.Closing?.Invoke(this, new ClosingEventArgs());
    }

    public enum IdleDetectionMode { Enabled, Disabled }
    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }
}
