/*
 * Logs unhandled exceptions from the WPF dispatcher and from other threads to a launcher_error.log
 * file beside the executable. Dispatcher errors also show their message in a box and then shut the
 * app down.
 */
using System.Windows.Threading;

namespace LegacyOfTroyLauncher;

public partial class App : System.Windows.Application
{
    public App()
    {
        DispatcherUnhandledException += OnUnhandled;
        System.AppDomain.CurrentDomain.UnhandledException += (_, e) => Dump(e.ExceptionObject as System.Exception);
    }

    private void OnUnhandled(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        Dump(e.Exception);
        System.Windows.MessageBox.Show(e.Exception.Message, "Legacy of Troy Launcher", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        // Marking the exception handled stops WPF's default crash, so the app exits through
        // Shutdown instead.
        e.Handled = true;
        Shutdown();
    }

    private static void Dump(System.Exception ex)
    {
        try
        {
            System.IO.File.AppendAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "launcher_error.log"), $"{System.DateTime.Now}: {ex}\n\n");
        }
        catch { }
    }
}
