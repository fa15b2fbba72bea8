namespace _367268_TabControlSample.Example
{
    using System;
    using System.Windows;

    /// <summary>
    /// Does the browser plug-in's part: starts App, prints the page's tabs and ends App.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var app = new App();
            Plugin.Start(app);
            Plugin.RunQueued();

            var viewModel = (MainViewModel)((MainPage)app.RootVisual).DataContext;
            foreach (var tab in viewModel.Tabs)
            {
                // A star marks the selected tab.
                Console.WriteLine("{0} {1}  {2}", tab == viewModel.SelectedTab ? "*" : " ", tab.Header, tab.Url);
            }

            Plugin.End(app);
        }
    }
}
