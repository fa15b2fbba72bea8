// Stand-in for Silverlight's runtime and its browser plug-in: only what the page's code and the
// example call. It has no XAML reader, no bindings and no rendering.
namespace System.Windows
{
    using System.Windows.Threading;

    /// <summary>
    /// The running application; the plug-in raises its events through <see cref="Plugin"/>.
    /// </summary>
    public class Application
    {
        public Application()
        {
            Application.Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Stands for what the Silverlight build generates from App.xaml; its resources are empty,
        /// so there is nothing to load.
        /// </summary>
        protected void InitializeComponent()
        {
        }

        internal void OnStartup()
        {
            this.Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnExit()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            this.UnhandledException?.Invoke(this, e);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            this.ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// The deployed application, through which its code reaches the plug-in's dispatcher.
    /// </summary>
    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        public object DataContext { get; set; }
    }

    /// <summary>
    /// The browser plug-in's own part: it starts an application, runs the dispatcher's queued
    /// callbacks and ends the application.
    /// </summary>
    public static class Plugin
    {
        public static void Start(Application application)
        {
            application.OnStartup();
        }

        /// <summary>
        /// Runs the queued callbacks, those queued meanwhile included. An exception that escapes
        /// one goes to the current application first, and on up only when it is not handled there.
        /// </summary>
        public static void RunQueued()
        {
            var queued = Deployment.Current.Dispatcher.Queued;
            while (queued.Count > 0)
            {
                try
                {
                    queued.Dequeue()();
                }
                catch (Exception ex)
                {
                    var e = new ApplicationUnhandledExceptionEventArgs(ex);
                    Application.Current.OnUnhandledException(e);
                    if (!e.Handled)
                    {
                        throw;
                    }
                }
            }
        }

        public static void End(Application application)
        {
            application.OnExit();
        }
    }
}

namespace System.Windows.Threading
{
    using System.Collections.Generic;

    /// <summary>
    /// Queues callbacks to run after the current call returns, as the plug-in's UI thread does.
    /// </summary>
    public class Dispatcher
    {
        internal readonly Queue<Action> Queued = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            this.Queued.Enqueue(action);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        /// <summary>
        /// Stands for what the Silverlight build generates from the page's XAML, which nothing
        /// reads here.
        /// </summary>
        protected void InitializeComponent()
        {
        }
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    /// <summary>
    /// The page's window; standard error stands for its error console.
    /// </summary>
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

// These two namespaces hold nothing that the page calls; they exist so that its using lines
// compile.
namespace System.Windows.Ink
{
    internal class Placeholder
    {
    }
}

namespace System.Windows.Media.Animation
{
    internal class Placeholder
    {
    }
}
