// What App.xaml would give: built in code, since the phone stand-in loads no XAML.
using Microsoft.Phone.Shell;

namespace WelteRix
{
    public partial class App
    {
        private void InitializeComponent()
        {
            PhoneApplicationService service = new PhoneApplicationService();
            service.Launching += this.Application_Launching;
            service.Activated += this.Application_Activated;
            service.Deactivated += this.Application_Deactivated;
            service.Closing += this.Application_Closing;
            this.ApplicationLifetimeObjects.Add(service);
        }
    }
}
