/*
 * Holds one tab's header, Url, selection and hover state, and derives from the last two whether
 * the tab may offer deletion. RemoveTab does not remove anything itself; it only raises Remove for
 * whoever subscribed.
 */
namespace _367268_TabControlSample
{
    using System;
    using Telerik.Windows.Controls;

    public class TabViewModel : ViewModelBase
    {
        bool isSelected;
        string url;
        bool isMouseOver;
        bool isDeleteAllowed;

        /// <summary>
        /// Unlike the other properties, Header raises no change notification, so bindings read it
        /// as it was when they were made.
        /// </summary>
        public string Header { get; set; }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                // The setter notifies even when the value is unchanged, and it also raises
                // IsDeleteAllowed, because that property has no setter of its own to notify.
                this.isSelected = value;
                OnPropertyChanged("IsSelected");
                OnPropertyChanged("IsDeleteAllowed");
            }
        }

        public bool IsMouseOver
        {
            get
            {
                return this.isMouseOver;
            }
            set
            {
                this.isMouseOver = value;
                OnPropertyChanged("IsMouseOver");
                OnPropertyChanged("IsDeleteAllowed");
            }
        }

        public bool IsDeleteAllowed
        {
            get
            {
                // Allow tab deletion only if the current tab is in focus or if the mouse is over the tab
                return this.IsSelected || this.IsMouseOver;
            }
        }

        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
                OnPropertyChanged("Url");
            }
        }

        public DelegateCommand RemoveTab { get; set; }

        public event EventHandler Remove;

        public TabViewModel()
        {
            // The command parameter is ignored, and the event always reports this tab as its
            // sender.
            this.RemoveTab = new DelegateCommand((p) => OnRemove(this, EventArgs.Empty));
        }

        protected virtual void OnRemove(object sender, EventArgs e)
        {
            // When nothing has subscribed, for example a tab not held in a MainViewModel's Tabs,
            // executing RemoveTab does nothing.
            if (this.Remove != null)
            {
                this.Remove(this, EventArgs.Empty);
            }
        }
    }
}
