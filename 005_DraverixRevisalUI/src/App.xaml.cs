using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows;
using Caliburn.PresentationFramework.ApplicationModel;
using Draverix.Revisal.UI.Common;
using log4net;

namespace Draverix.Revisal.UI
{
    /// <summary>
    /// The application; the AppBootstrapper resource in App.xaml builds the container and shows
    /// MainViewModel once OnStartup hands over to the base class.
    /// </summary>
    public partial class App : Application
    {
        private readonly ApplicationLog log = new ApplicationLog();

        public App()
        {
            log4net.Config.XmlConfigurator.Configure();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // A second copy stops before the bootstrapper shows the shell.
            if (!ApplicationInstance.Start<App>())
            {
                MessageBox.Show("Aplicația ReviSal este deja pornită.", "ReviSal");
                Shutdown();
                return;
            }

            var settings = CurrentSettings.Instance;
            if (string.IsNullOrEmpty(settings.RootFolder))
                settings.RootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Revisal");

            // Every employer database is brought to the current version before any screen opens it.
            settings.UpgradeDatabases(log);
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (AppBootstrapper.ServiceLocator.IsValueCreated)
                AppBootstrapper.ServiceLocator.Value.GetInstance<IEventAggregator>().Publish(new ApplicationClosing());
            base.OnExit(e);
        }
    }

    /// <summary>
    /// IApplication of the UI (Revisal.Entities.IApplication): writes to the log4net log and, for the
    /// MessageBox variants, also shows the text to the user.
    /// </summary>
    [Export(typeof(global::Revisal.Entities.IApplication))]
    public class ApplicationLog : global::Revisal.Entities.IApplication
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(App));

        public void Log(string message)
        {
            logger.Info(message);
        }

        public void LogWithMessageBox(string message)
        {
            Log(message);
            MessageBox.Show(message, "ReviSal");
        }

        public void LogError(Exception ex)
        {
            logger.Error(ex.Message, ex);
        }

        public void LogErrorWithMessageBox(Exception ex)
        {
            LogError(ex);
            MessageBox.Show(ex.Message, "ReviSal", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
