using System.Diagnostics;


namespace SEForms
{
    /// <summary>
    /// app, param and working directory are only stored here. They are applied when OpenFile runs,
    /// and the same Process object is reused.
    /// </summary>
    public class SEProcess
    {
        //---------------------------------- variables ----------------------------------
        private Process _task;
        private bool _started;
        string _app = "";
        string _param = "";
        string _workingDirectory = "";

        //---------------------------------- functions ----------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public SEProcess()
        {
            _task = new Process();
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (_task != null)
            {
                _task.Dispose();
            }
            _task = null;
        }


        /// <summary>
        /// StartInfo
        /// </summary>
        public void StartInfo(string app, string param)
        {
            _app = app;
            _param = param;
        }
        /// <summary>
        /// open file
        /// </summary>
        public void OpenFile()
        {
            // A fresh ProcessStartInfo is built on each start, so the latest settings apply. An
            // empty working directory means the caller's current directory.
            _task.StartInfo = new ProcessStartInfo(_app, _param);
            _task.StartInfo.WorkingDirectory = _workingDirectory;
            _task.StartInfo.ErrorDialog = false;

            // Without the shell, _app must name an executable rather than a document or URL. Start
            // throws if the file cannot be found.
            _task.StartInfo.UseShellExecute = false;

            _task.Start();
            _started = true;
        }
        public void Start()
        {
            OpenFile();
        }
        /// <summary>
        /// HasExited
        /// </summary>
        public bool HasExited
        {
            // A process that never started (Start threw) counts as exited, so the next preview
            // does not call Kill on it.
            get
            {
                return !_started || _task.HasExited;
            }
        }

        /// <summary>
        /// WorkingDirectory
        /// </summary>
        public string WorkingDirectory
        {
            set
            {
                _workingDirectory = value;
            }
        }


        /// <summary>
        /// Kill
        /// </summary>
        public void Kill()
        {
            _task.Kill();		
        }
    }
}
