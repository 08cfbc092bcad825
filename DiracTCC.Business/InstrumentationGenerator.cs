/*
 * Runs the external InstrumentDirac.exe to render a YUV instrumentation video from a source file.
 * It raises VideoCreated when the tool's output reports completion. CreateYuvVideo gets the output
 * name from GetInstrumentationPath, starts the process without waiting, and returns that path at
 * once. Callers must therefore wait for VideoCreated before reading the file.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace DiracTCC.Business
{
    public class InstrumentationGenerator
    {
        public event EventHandler VideoCreated;

        public InstrumentationGenerator()
        {

        }

        /// <summary>
        /// Strips dashes and spaces from the argument and uses the result as a .yuv file name in
        /// the source file's folder. For example, "-motion" with D:\v\a.drc gives D:\v\motion.yuv.
        /// </summary>
        public static string GetInstrumentationPath(string originalVideoPath, string argument)
        {
            var processedString = argument.Replace("-", String.Empty).Replace(" ", String.Empty);
            var outputFileName = Path.ChangeExtension(processedString, ".yuv");
            string path = Path.Combine(Path.GetDirectoryName(originalVideoPath), outputFileName);
            return path;
        }

        public String CreateYuvVideo(String originalVideoPath, String argument, String helperAppsPath)
        {
            Process process = new Process();
            string outputFile = GetInstrumentationPath(originalVideoPath, argument);

            process.StartInfo.FileName = Path.Combine(helperAppsPath, "InstrumentDirac.exe");
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.Arguments = String.Format("{0} \"{1}\" \"{2}\"", argument, originalVideoPath, outputFile);
            process.OutputDataReceived += process_OutputDataReceived;
            // BeginOutputReadLine delivers lines to the handler only when standard output is
            // redirected and UseShellExecute is false.
            process.StartInfo.RedirectStandardOutput = true; 
            process.StartInfo.UseShellExecute = false;

            process.Start(); //start the process
            process.BeginOutputReadLine(); //get the listener ready

            // This returns before the tool has finished, so the file may not exist yet.
            return outputFile;
        }

        /// <summary>
        /// Called on a background thread for each output line; the event fires only for the exact
        /// line "Done sequence.", and the null line at the end of output releases the process.
        /// </summary>
        void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                ((Process)sender).Dispose();
            }
            if (!String.IsNullOrEmpty(e.Data) && e.Data == "Done sequence.")
            {
                if (this.VideoCreated != null)
                {
                    this.VideoCreated(this, new EventArgs());
                }
            }
        }
    }
}
