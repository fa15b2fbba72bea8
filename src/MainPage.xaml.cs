namespace _367268_TabControlSample
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Builds the page from MainPage.xaml, whose tab control binds to the view model made
        /// here.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();
            this.DataContext = new MainViewModel();
        }

        // The header's hover is tracked on its tab because closing is also offered while hovered.
        private void OnTabHeaderMouseEnter(object sender, MouseEventArgs e)
        {
            ((TabViewModel)((FrameworkElement)sender).DataContext).IsMouseOver = true;
        }

        private void OnTabHeaderMouseLeave(object sender, MouseEventArgs e)
        {
            ((TabViewModel)((FrameworkElement)sender).DataContext).IsMouseOver = false;
        }
    }
}
