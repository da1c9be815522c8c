/*
 * Hosts a frame that moves the app through two pages. The constructor parses the config XML and
 * then shows a loading page. DoneLoading swaps in the dashboard; the loading view model calls it
 * once the worker finishes without error.
 */
using RaltaRia.Model;
using RaltaRia.Views;
using System.Collections.Generic;
using System.Windows;

namespace RaltaRia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public List<Property> properties;

        public MainWindow()
        {
            InitializeComponent();
            XMLProcessing.ParseConfigXML();
            properties = new List<Property>();
            _mainFrame.Navigate(new LoadingPage(this));
        }

        public void LoadingPage_Load()
        {
            _mainFrame.Navigate(new LoadingPage(this));
        }

        public void DoneLoading()
        {
            _mainFrame.Navigate(new DashboardPage(this));
        }
    }
}
