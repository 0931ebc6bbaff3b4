// Part of the stand-in for the unavailable MCore framework.
using System;
using System.Threading;
using System.Windows.Controls;

namespace MCore.GuiElements
{
    /// <summary>Progress sink of a progress dialog; Cts is cancelled by the dialog's cancel button.</summary>
    public class DialogProgress : IProgress<int>
    {
        private readonly ProgressBar _bar;

        internal DialogProgress(ProgressBar bar)
        {
            _bar = bar;
        }

        public CancellationTokenSource Cts { get; } = new CancellationTokenSource();

        /// <summary>Sets the bar to percent (0..100); may be called from any thread.</summary>
        public void Report(int percent)
        {
            _bar.Dispatcher.BeginInvoke(new Action(() => _bar.Value = percent));
        }
    }
}
