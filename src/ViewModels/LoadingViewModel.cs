/*
 * Runs the town data parse on a background worker and reports back to the loading page. Progress
 * updates the page's text and bar. On completion the page either shows the error or the main
 * window opens the dashboard.
 */
using RaltaRia.Model;
using RaltaRia.Views;
using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace RaltaRia.ViewModels
{
    class LoadingViewModel
    {
        LoadingPage parent;
        public readonly BackgroundWorker worker = new BackgroundWorker
        {
            WorkerReportsProgress = true
        };

        /// <summary>
        /// Handlers are subscribed on every call, so each instance is meant to be processed once.
        /// The tuple reaches the DoWork handler as its Argument.
        /// </summary>
        public void Process(LoadingPage parentPointer)
        {
            parent = parentPointer;
            worker.DoWork += XMLProcessing.ParseTownDataXML;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_Complete);
            Tuple<MainWindow, LoadingViewModel> args = new Tuple<MainWindow, LoadingViewModel>(parent.mainWindow, this);
            worker.RunWorkerAsync(args);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            parent.tbxLoading.Text = string.Format("Loading Town Data Please Wait... {0}% Complete", e.ProgressPercentage.ToString());
            // The bar is capped at 100, so a report of 120 fills the bar while the text still
            // reads 120%.
            parent.pbrProgress.Value = Math.Min(e.ProgressPercentage, 100);
        }

        /// <summary>
        /// If the parse threw, the page shows the error and stays; otherwise the dashboard opens.
        /// </summary>
        private void worker_Complete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                parent.tbxLoading.Text = "Loading Town Data Failed: " + e.Error.Message;
                return;
            }
            parent.mainWindow.DoneLoading();
        }
    }
}
