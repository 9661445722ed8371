/*
 * MSBuild logger that collects the message of every build error so a caller can read them back
 * after a build. Verbosity and parameters are stored but do not affect which errors are collected.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;

namespace FrameEditorTool
{
    class ErrorLogger : ILogger
    {
        List<string> errors = new List<string>();
        string parameters;
        LoggerVerbosity verbosity = LoggerVerbosity.Normal;

        public void Initialize(IEventSource eventSource)
        {
            // A null event source leaves the logger subscribed to nothing, so Errors stays empty.
            if (eventSource != null)
            {
                eventSource.ErrorRaised += ErrorRaised;
            }
        }

        public void Shutdown()
        {
        }

        void ErrorRaised(object sender, BuildErrorEventArgs e)
        {
            errors.Add(e.Message);
        }

        public List<string> Errors
        {
            get { return errors; }
        }

        string ILogger.Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        LoggerVerbosity ILogger.Verbosity
        {
            get { return verbosity; }
            set { verbosity = value; }
        }
    }
}
