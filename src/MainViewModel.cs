/*
 * Holds the tab list and the selected tab for a tab control, and keeps each tab's Remove event
 * hooked up while that tab is in the collection. A tab's RemoveTab command raises Remove, and
 * OnItemRemove takes that tab out of Tabs unless it is the last one. Changing SelectedTab tells
 * every tab's RemoveTab command to re-evaluate whether it can execute. AddNewTab creates the next
 * numbered tab, appends it and selects it, and construction starts with a single selected tab.
 */
namespace _367268_TabControlSample
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using Telerik.Windows.Controls;

    public class MainViewModel : ViewModelBase
    {
        TabViewModel selectedTab;
        private ObservableCollection<TabViewModel> tabs;
        /// <summary>
        /// Counts the headers handed out so far and only ever increases.
        /// </summary>
        private int lastTabNumber;

        public TabViewModel SelectedTab
        {
            get
            {
                return this.selectedTab;
            }
            set
            {
                if (this.selectedTab != value)
                {
                    this.selectedTab = value;
                    OnPropertyChanged("SelectedTab");
                    // Runs only when the selection actually changes, so setting the same tab again
                    // refreshes nothing.
                    this.RefreshItems();
                }
            }
        }

        public ObservableCollection<TabViewModel> Tabs
        {
            get
            {
                if (this.tabs == null)
                {
                    this.tabs = new ObservableCollection<TabViewModel>();
                    this.tabs.CollectionChanged += this.OnTabsCollectionChanged;
                }
                return this.tabs;
            }
            set
            {
                if (this.tabs != value)
                {
                    // An assigned collection gets the same handling as the lazily made one, for the
                    // tabs it holds as for those added later.
                    this.tabs = value;
                    this.tabs.CollectionChanged += this.OnTabsCollectionChanged;
                    // A synthetic Add event that lists the whole collection as new items
                    // subscribes OnItemRemove to every tab already in it.
                    this.OnTabsCollectionChanged(value, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value));
                    this.OnPropertyChanged("Tabs");
                }
            }
        }

        public DelegateCommand AddNewTab { get; set; }

        public MainViewModel()
        {
            this.AddNewTab = new DelegateCommand((p) => InsertNewTab());

            // With the counter at zero, this creates "Item 1" at index 0, and selecting it through
            // the setter also refreshes the commands.
            this.AddItems(1);
            this.SelectedTab = this.Tabs[0];
        }

        private void OnTabsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Subscribing on Add and unsubscribing on Remove keeps removed tabs from holding
                // this handler; Replace does both.
                case NotifyCollectionChangedAction.Add:
                    foreach (TabViewModel item in e.NewItems)
                    {
                        item.Remove += this.OnItemRemove;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (TabViewModel item in e.OldItems)
                    {
                        item.Remove -= this.OnItemRemove;
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    foreach (TabViewModel item in e.OldItems)
                    {
                        item.Remove -= this.OnItemRemove;
                    }
                    // For Replace, the old items are unsubscribed here, and then the Add case
                    // subscribes the new ones.
                    goto case NotifyCollectionChangedAction.Add;
                // Reset carries no old items, so Clear leaves handlers attached.
                case NotifyCollectionChangedAction.Reset:
                default:
                    break;
            }
        }

        private void OnItemRemove(object sender, EventArgs e)
        {
            // At least one tab always stays. For example, with "Item 1" and "Item 2" present,
            // removing "Item 2" succeeds, but a later request from "Item 1" is ignored.
            if (this.tabs.Count > 1)
            {
                // Removing the tab raises a Remove collection change, which detaches this handler
                // from that tab.
                this.Tabs.Remove(sender as TabViewModel);
            }
        }

        private void RefreshItems()
        {
            foreach (var item in this.Tabs)
            {
                item.RemoveTab.InvalidateCanExecute();
            }
        }

        private void AddItems(int count)
        {
            for (int i = 0; i < count; i++)
            {
                this.Tabs.Add(CreateNewItem());
            }
        }

        private TabViewModel CreateNewItem()
        {
            // Numbers go on from the last one given, so after removals a new header repeats none
            // given before.
            string tabHeader = "Item " + (++this.lastTabNumber);

            // The Url ends with the header text, so each tab's Url is distinct as long as its
            // header is.
            return new TabViewModel()
            {
                Header = tabHeader,
                Url = "http:\\\\www.something.com\\" + tabHeader
            };
        }

        private void InsertNewTab()
        {
            TabViewModel item = CreateNewItem();

            this.Tabs.Add(item);
            // Selecting through the property raises SelectedTab and also refreshes every tab's
            // remove command.
            this.SelectedTab = item;
        }
    }
}
