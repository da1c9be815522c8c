/*
 * Shows loading progress. Constructing it starts the background town data parse at once through a
 * new view model.
 */
using RaltaRia.ViewModels;
using System.Windows.Controls;

namespace RaltaRia.Views
{
    /// <summary>
    /// Interaction logic for LoadingPage.xaml
    /// </summary>
    public partial class LoadingPage : Page
    {
        LoadingViewModel _viewModel;
        public MainWindow mainWindow;

        public LoadingPage(MainWindow pointer)
        {
            InitializeComponent();
            mainWindow = pointer;
            _viewModel = new LoadingViewModel();
            _viewModel.Process(this);
        }
    }
}
