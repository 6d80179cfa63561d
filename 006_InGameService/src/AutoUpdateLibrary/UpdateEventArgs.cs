using System;

namespace AutoUpdateLibrary
{
    public class UpdateEventArgs : EventArgs
    {
        public UpdateStatus Result { get; set; }

        /// <summary>
        /// The error behind a failed result.
        /// </summary>
        public Exception InnerException { get; set; }

        /// <summary>
        /// The download's own progress arguments (DownloadProgressChangedEventArgs) for a progress result.
        /// </summary>
        public EventArgs InnerEventArgs { get; set; }
    }
}
