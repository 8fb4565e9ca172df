// Stand-in for the phone: creates App, raises Launching, navigates to the page named on the
// command line, then plays a user's lines from standard input, printing the screen after each.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Shell;
using WelteRix;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: PhoneHost PAGE, e.g. /Samples/Tip.xaml");
                return 2;
            }
            App app = new App();
            try
            {
                app.Run(() =>
                {
                    PhoneApplicationService.Current.Launch();
                    app.RootFrame.Navigate(new Uri(args[0], UriKind.Relative));
                });
                Show(app);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Console.WriteLine("> " + line);
                    bool closed = false;
                    Action action = Command(app, line.Split(' ', StringSplitOptions.RemoveEmptyEntries), () => closed = app.RootFrame.BackKey());
                    if (action != null)
                    {
                        app.Run(action);
                    }
                    if (closed)
                    {
                        Console.WriteLine("(the app has closed)");
                        return 0;
                    }
                    Show(app);
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine("(the app has ended) " + e.GetBaseException().Message);
                return 1;
            }
        }

        // What the user's line does to the element on screen that it names, or null.
        private static Action Command(App app, string[] w, Action back)
        {
            if (w.Length == 1 && w[0] == "back")
            {
                return back;
            }
            FrameworkElement e = w.Length < 2 ? null : app.RootVisual?.Walk(false).OfType<FrameworkElement>()
                .FirstOrDefault(f => f.Name == w[1] || f.Screen == w[1] || f.Screen == "[" + w[1] + "]");
            double x = e == null ? 0 : e.Width / 2, y = e == null ? 0 : e.Height / 2;
            bool at = w.Length == 4 && double.TryParse(w[2], out x) && double.TryParse(w[3], out y);
            if (e == null)
            {
                Console.WriteLine(w.Length < 2 ? "commands: tap NAME [X Y], click NAME, type NAME TEXT, drag NAME DX DY, back" : "not on screen: " + w[1]);
            }
            else if (w[0] == "tap" && (at || w.Length == 2))
            {
                return () => e.OnTap(new Point(x, y));
            }
            else if (w[0] == "click" && e is Button button)
            {
                return button.OnClick;
            }
            else if (w[0] == "type" && e is TextBox box)
            {
                return () => box.Text = string.Join(" ", w.Skip(2));
            }
            else if (w[0] == "drag" && at)
            {
                return () => e.OnDrag(x, y);
            }
            else
            {
                Console.WriteLine("cannot " + string.Join(" ", w));
            }
            return null;
        }

        private static void Show(App app)
        {
            foreach (UIElement e in app.RootVisual?.Walk(false) ?? Enumerable.Empty<UIElement>())
            {
                if (e.Screen != null)
                {
                    Console.WriteLine(e.Screen);
                }
            }
        }
    }
}
