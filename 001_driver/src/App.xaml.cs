/*
 * Starts the SilverSharp engine from "silver.env" when the application starts, with demo mode
 * allowed; if that fails it shows the engine's error and exits with code -1. It shuts the engine
 * down on exit.
 */
namespace Garage
{
    public partial class App : System.Windows.Application
    {
        private void Application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            SilverSharp.EngineApp.AllowDemoMode = true;
            if (!SilverSharp.EngineApp.StartUp("silver.env"))
            {
                System.Windows.MessageBox.Show(SilverSharp.EngineApp.ErrorMessage, "ERROR");
                Shutdown(-1);
            }
        }

        private void Application_Exit(object sender, System.Windows.ExitEventArgs e)
        {
            SilverSharp.EngineApp.Exit();
        }
    }
}
