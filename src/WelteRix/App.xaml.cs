/*
 * Sets up the phone application. The constructor hooks unhandled exceptions, loads the XAML
 * resources and builds the root frame. In debug sessions it also turns on the frame-rate counter
 * and disables idle detection. InitializePhoneApplication creates the frame, but
 * CompleteInitializePhoneApplication assigns it to RootVisual only after the first navigation,
 * then unhooks itself. Navigation failures and unhandled exceptions break into an attached
 * debugger and are otherwise left untouched here, and the four lifecycle handlers are empty.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace WelteRix
{
    public partial class App : Application
    {
        /// <summary>
        /// 提供对电话应用程序的根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 使用处于 XAML 中的应用程序级资源构造应用程序对象。
        /// </summary>
        public App()
        {
            // 全局处理未捕获的异常
            UnhandledException += Application_UnhandledException;

            // 标准 Silverlight 初始化
            InitializeComponent();

            // 特定于电话的初始化
            InitializePhoneApplication();

            // 显示当前的图形分析器信息(调试模式)        
            if (Debugger.IsAttached)
            {
                // These two settings apply only while a debugger is attached, so release runs keep
                // the normal frame display and idle behaviour.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
                // Disabling user idle detection keeps the screen from locking during a debugging
                // session.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // 应用程序启动(例如，从“开始”菜单启动)时执行的代码
        // 此代码在重新激活应用程序时不执行
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 应用程序激活(被带入前台)时执行的代码
        // 此代码在首次启动应用程序时不执行
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 应用程序停用(发送到后台)时执行的代码
        // 此代码在应用程序关闭时不执行
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码在停用应用程序时不执行
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航到失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Without a debugger this handler does nothing with the failure.
            if (Debugger.IsAttached)
            {
                // 导航已失败；请中断到调试器
                Debugger.Break();
            }
        }

        // 出现未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // The event args are not marked handled here, so without a debugger the exception
            // continues past this handler.
            if (Debugger.IsAttached)
            {
                // 出现未处理的异常；请中断到调试器
                Debugger.Break();
            }
        }

        #region 电话应用程序初始化

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 请勿向此方法中添加任何其他代码
        private void InitializePhoneApplication()
        {
            // The flag turns a second call into a no-op, so the frame is created and its handlers
            // are subscribed just once.
            if (phoneApplicationInitialized)
                return;

            // 创建要在其中显示该应用程序的框架，但是请勿立即将其分配给 RootVisual  ... 这样一来，
            // 当启动画面正在运行时，该应用程序便可保持活动
            RootFrame = new PhoneApplicationFrame();
            // This handler runs on the first Navigated event and removes itself, so later
            // navigations do not reassign RootVisual.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 处理导航失败
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保不会再次运行此代码
            phoneApplicationInitialized = true;
        }

        // 请勿向此方法中添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 将 Rootvisual 设置为允许呈现应用程序
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 删除此处理程序，因为不再需要它
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
