// The tests share the plug-in's one current Application and dispatcher.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace _367268_TabControlSample.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Xunit;

    /// <summary>
    /// Drives App through the stub plug-in as a browser would: each test starts a new App, lets
    /// Plugin raise Startup and drain the dispatcher, then reaches the page's view model through
    /// RootVisual and DataContext. The tests cover adding, removing and selecting tabs, hover state
    /// and its change notices, command refresh on selection, and the path an exception escaping a
    /// queued callback takes to the page's window. Application.Current and the dispatcher are
    /// static and shared, which is why parallel runs are disabled.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// Starts App as the plug-in does and returns the view model of its page.
        /// </summary>
        private static MainViewModel StartPage()
        {
            var app = new App();
            Plugin.Start(app);
            // Draining the queue after Start makes sure any callbacks queued during startup have
            // run before the page is inspected.
            Plugin.RunQueued();
            // The casts throw if RootVisual is not a MainPage or its DataContext is not a
            // MainViewModel.
            return (MainViewModel)((MainPage)app.RootVisual).DataContext;
        }

        [Fact]
        public void StartShowsOneSelectedTab()
        {
            var viewModel = StartPage();

            var tab = Assert.Single(viewModel.Tabs);
            Assert.Equal("Item 1", tab.Header);
            Assert.Equal(@"http:\\www.something.com\Item 1", tab.Url);
            Assert.Same(tab, viewModel.SelectedTab);
        }

        [Fact]
        public void EscapedErrorIsHandledAndReportedToThePage()
        {
            StartPage();
            // HtmlWindow.Eval writes its script to standard error, so capturing Console.Error
            // captures what the page was told; the finally block restores it even if RunQueued
            // rethrows.
            var console = new StringWriter();
            var standardError = Console.Error;
            Console.SetError(console);
            try
            {
                // The quotes and CRLF in this message check escaping: the expected script shows
                // double quotes turned into single quotes and the line break into a literal
                // backslash-n.
                Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("say \"no\"\r\nagain"));
                // Returning at all shows that the error was marked handled.
                Plugin.RunQueued();
            }
            finally
            {
                Console.SetError(standardError);
            }

            Assert.StartsWith(@"throw new Error(""Unhandled Error in Silverlight Application say 'no'\nagain", console.ToString());
        }

        [Fact]
        public void AddNewTabSelectsEachNewTab()
        {
            var viewModel = StartPage();

            // The page starts with "Item 1", so the first Execute must yield "Item 2" and the
            // second "Item 3", each appended last and selected.
            foreach (var header in new[] { "Item 2", "Item 3" })
            {
                viewModel.AddNewTab.Execute(null);
                Assert.Equal(header, viewModel.SelectedTab.Header);
                Assert.Equal(@"http:\\www.something.com\" + header, viewModel.SelectedTab.Url);
                Assert.Same(viewModel.Tabs.Last(), viewModel.SelectedTab);
            }
        }

        [Fact]
        public void RemoveTabClosesAllButTheLastTab()
        {
            var viewModel = StartPage();
            viewModel.AddNewTab.Execute(null);
            var first = viewModel.Tabs[0];

            // Removing the second of two tabs leaves one; the first tab's own RemoveTab must then
            // leave it in place, since the last tab stays.
            viewModel.Tabs[1].RemoveTab.Execute(null);
            first.RemoveTab.Execute(null);

            Assert.Same(first, Assert.Single(viewModel.Tabs));
        }

        [Fact]
        public void CloseIsOfferedOnlyOnSelectedOrHoveredTab()
        {
            var viewModel = StartPage();
            var tab = viewModel.Tabs[0];
            var announced = new List<string>();
            tab.PropertyChanged += (sender, e) => announced.Add(e.PropertyName);

            Assert.False(tab.IsDeleteAllowed);
            tab.IsMouseOver = true;
            Assert.True(tab.IsDeleteAllowed);
            tab.IsMouseOver = false;
            tab.IsSelected = true;
            Assert.True(tab.IsDeleteAllowed);
            // The derived value goes false to true (hover), true to false (hover off), false to
            // true (selected), so three announcements are expected.
            Assert.Equal(3, announced.Count(name => name == "IsDeleteAllowed"));

            viewModel.AddNewTab.Execute(null);
            var refreshed = new List<TabViewModel>();
            foreach (var each in viewModel.Tabs)
            {
                each.RemoveTab.CanExecuteChanged += (sender, e) => refreshed.Add(each);
            }
            viewModel.SelectedTab = tab;
            // Changing the selection must tell every tab's RemoveTab to re-query, once each and in
            // collection order.
            Assert.Equal(viewModel.Tabs, refreshed);
        }

        [Fact]
        public void TabClosesHoweverItEnteredAndNewHeadersDoNotRepeat()
        {
            var viewModel = StartPage();
            viewModel.AddNewTab.Execute(null);
            viewModel.AddNewTab.Execute(null);
            viewModel.Tabs[1].RemoveTab.Execute(null);
            viewModel.AddNewTab.Execute(null);
            // Removing "Item 2" and adding again gives "Item 4", not "Item 3", so headers come
            // from a count that never goes back.
            Assert.Equal(new[] { "Item 1", "Item 3", "Item 4" }, viewModel.Tabs.Select(tab => tab.Header));

            var assigned = new TabViewModel();
            var addedLater = new TabViewModel();
            var replacement = new TabViewModel();
            // Tabs enter by whole-collection assignment, by Add and by index replacement; each
            // route must still let the tab remove itself.
            viewModel.Tabs = new ObservableCollection<TabViewModel> { assigned, new TabViewModel() };
            viewModel.Tabs.Add(addedLater);
            viewModel.Tabs.Add(new TabViewModel());
            viewModel.Tabs[1] = replacement;

            foreach (var tab in new[] { assigned, addedLater, replacement })
            {
                tab.RemoveTab.Execute(null);
                Assert.DoesNotContain(tab, viewModel.Tabs);
            }
        }
    }
}
