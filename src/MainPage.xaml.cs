namespace _367268_TabControlSample
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Builds the page from MainPage.xaml; only the named tab control is declared there.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
