using MCore.Model;
using MCore.Utils;
using log4net;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace MyParts.WebScraping {
    public class WebProgress : NotifyPropertyBase, IProgress<int>
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public const int PROGRESS_FAILED = -1;

        public void Report(int value)
        {
            DispatcherUtil.Execute(delegate
            {
                CurrentProgress = value;
                if (value == PROGRESS_FAILED)
                {
                    // set progress to very high
                    CurrentProgress = 100;
                    IsFailed = true;
                }
            });
        }

        public void ReportFailed(FailureCauses cause)
        {
            Cause = cause;
            DispatcherUtil.Execute(delegate
            {
                // set progress to very high
                CurrentProgress = 100;
                IsFailed = true;
            });
        }

        public enum FailureCauses
        {
            NONE,                   // Did not finish
            DOWNLOAD_FAILED,        // There was an exception during downloading
            DATABASE_ERROR,         // There was an exception during DB saving
            PARSER_ERROR,           // There was an exception during extracting data from HTML
            TOO_QUICK,              // The download wasn't allowed because the cooldown period wasn't over
            DAILY_LIMIT_REACHED,    // The download wasn't allowed because the day limit was reached
            TOO_MUCH_RESULT,        // Too much search results came back
            CHALLANGE_FAILED        // The browser emulation didn't answer back the challange
        }

        #region WebProgress Properties

        private int _currentProgress;
        public int CurrentProgress
        {
            get { return this._currentProgress; }
            set { this.SetProperty(ref this._currentProgress, value); }
        }

        private bool _isFailed;
        public bool IsFailed
        {
            get { return this._isFailed; }
            set { this.SetProperty(ref this._isFailed, value); }
        }

        #endregion

        #region WebProgress Other Properties

        public Enum Source { get; set; }

        public string SourceText { get; set; }

        public Task Task { get; set; }

        public string OpenLink { get; set; }

        public int TotalRecords { get; set; }

        public CancellationTokenSource Cts { get; set; } = new CancellationTokenSource();

        public object AssociatedObject { get; set; }

        public FailureCauses Cause { get; set; }

        #endregion
    }
}
