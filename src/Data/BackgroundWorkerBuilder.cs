/*
 * Static holder of a shared BackgroundWorker and a nested worker subclass that keeps a
 * DispatcherTimer together with ProgressInfo data and a ProgressInfoView.
 */
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Controls;
using EnOceanTools.Views;

namespace EnOceanTools.Data
{
    public static class BackgroundWorkerBuilder
    {
        static readonly BackgroundWorker worker;

        internal class ProgressBackgroundWorker : BackgroundWorker
        {
            readonly DispatcherTimer timer;
            ProgressInfo progressInfo;
            ProgressInfoView progressInfoView;
        }
    }
}
