using System;

namespace CPSO.Settings
{
    /// <summary>
    ///     The Python (Conda) environment that runs the RBF-morphing scripts.
    /// </summary>
    [Serializable]
    public class PythonSettings : ISettings
    {
        public PythonSettings()
        {
            Reset();
        }

        /// <summary>
        ///     The path of activate.bat in the Conda installation.
        /// </summary>
        public string CondaPath { get; set; }

        public string CondaEnvironment { get; set; }

        public void Reset()
        {
            CondaPath = string.Empty;
            CondaEnvironment = string.Empty;
        }
    }
}
