/*
 * Reads and writes measurement files through COM file objects. ExportTo saves a
 * ProtocolMeasurement's protocol into a new vi2 file object. ImportFrom loads a vi2 file, or
 * converts a file with any other extension through a second COM converter, into a
 * ProtocolMeasurement. Every vi2 file object left in use is kept in the static vi2Handles map
 * under its file name, and the measurement's DeleteProtocolCallback is wired to
 * DisposeFileResources, which removes the entry, releases the COM object and forces a garbage
 * collection. While a file is imported, the main window's content is disabled and a wait cursor is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Input;
using log4net;
using SydaTia;
using TeldaNor;
using TeldaNor.IRD;
using TeldaNor.PM;
using Tcddka;
using System.Diagnostics;
using System.Windows;

namespace Obbera.Model
{
    public class ModelIEVI2 : ModelIEBase
    {
        /// <summary>
        /// Static, so it is shared by all instances. Keys are the file names exactly as passed in,
        /// so two spellings of one path give two entries. ImportFrom refuses a name already
        /// present, while ExportTo replaces it.
        /// </summary>
        static Dictionary<string, tcvi2fileClass> vi2Handles = new Dictionary<string, tcvi2fileClass>();

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to these two methods are dropped from builds
        /// without the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        [DllImport("kernel32.dll")]
        static extern void DebugBreak();

        [Conditional("DEBUG")]
        [DllImport("ole32.dll")]
        static extern void CoFreeUnusedLibraries();

        [DllImport("kernel32.dll")]
        static extern bool IsDebuggerPresent();

        public override string FileTypeName
        {
            get
            {
                return "VI2-Datei für Comsoft";
            }
        }

        public override string FileExtension
        {
            get
            {
                return "vi2";
            }
        }

        /// <summary>
        /// handle garbage collection
        /// </summary>
        static void Collect()
        {
            // Garbage collect:
            GC.Collect();
            // Waiting after Collect lets finalizers of objects freed by the collection run before
            // DisposeFileResources returns.
            GC.WaitForPendingFinalizers();
        }

        public override void ExportTo(String fileName, IMeasurement measurement)
        {
            NValidate.Framework.Demand.That(fileName, "fileName").IsNotNullOrEmpty();
            NValidate.Framework.Demand.That(measurement, "measurement").GetType().Equals(typeof(Obbera.Model.ProtocolMeasurement));
            if (OperatingSystem.IsWindows())
                IsDebuggerPresent();

            // An empty measurement is rejected before any COM object is created.
            if (measurement.NumberOfRows == 0)
                throw new NoMeasurementDataException("No measurement data exist");

            this.Logger.Debug(String.Format("Starting to write vi2 file ({0} values) in ModelVI2.ExportTo", measurement.NumberOfRows));

            // This cast throws InvalidCastException for any other IMeasurement implementation.
            Obbera.Model.ProtocolMeasurement pMeasurement = (Obbera.Model.ProtocolMeasurement)measurement;

            tcvi2fileClass vi2File = new tcvi2fileClass();

            // A null result means the protocol was not added, and the method throws before
            // anything is saved.
            object tmpProtocol = vi2File.Add(pMeasurement.Protocol);

            if (tmpProtocol == null)
            {
                throw new Exception("komich");
            }

            // Saving comes before registration, so if Save throws, vi2Handles is left unchanged.
            vi2File.Save(fileName);

            // The file object stays referenced after saving until the measurement's delete
            // callback removes it. A file object still held under this name is released first,
            // and the measurement's earlier callback still runs.
            if (vi2Handles.ContainsKey(fileName))
                DisposeFileResources(fileName);
            vi2Handles.Add(fileName, vi2File);
            // The callbacks chain. For example, exporting one measurement to a.vi2 and then to
            // b.vi2 gives a callback that disposes b.vi2 and then runs the older one, which
            // disposes a.vi2.
            var previousCallback = pMeasurement.DeleteProtocolCallback;
            pMeasurement.DeleteProtocolCallback = () =>
            {
                DisposeFileResources(fileName);
                if (previousCallback != null)
                    previousCallback();
            };

            // Only the reference returned by Add is released here; the file object itself stays
            // alive in vi2Handles.
            if (Marshal.IsComObject(tmpProtocol))
                Marshal.ReleaseComObject(tmpProtocol);
            tmpProtocol = null;
            vi2File = null;

            this.Logger.Debug(String.Format("Finished writing vi2 file ({0} values) in ModelVI2.ExportTo", measurement.NumberOfRows));
        }

        /// <summary>
        /// Takes the variable by ref so the caller's reference is set to null as well. Objects that
        /// are not COM objects are only dropped.
        /// </summary>
        static void ComCleanup<T>(ref T cleanMe) where T : class
        {
            if (cleanMe != null)
            {
                if (Marshal.IsComObject(cleanMe))
                    Marshal.ReleaseComObject(cleanMe);
                cleanMe = null;
            }
        }

        static void EnableMainWindowAndShowDefaultCursor()
        {
            Application.Current.MainWindow.Cursor = null;

            ((UIElement)Application.Current.MainWindow.Content).IsEnabled = true;
        }

        static void DisableMainWindowAndShowWaitCursor()
        {
            ((UIElement)Application.Current.MainWindow.Content).IsEnabled = false;
            Application.Current.MainWindow.Cursor = Cursors.Wait;
        }

        public override IMeasurement ImportFrom(String fileName)
        {
            NValidate.Framework.Demand.That(fileName, "fileName").IsNotNullOrEmpty();

            // The finally block re-enables the window on every exit from the try, including
            // exceptions and the early return for non-vi2 files.
            DisableMainWindowAndShowWaitCursor();
            try
            {
                // Throws when the name is still registered by an earlier import or export whose
                // measurement has not been deleted.
                if (vi2Handles.ContainsKey(fileName))
                    throw new FileAlreadyOpenException();

                if (!File.Exists(fileName))
                    throw new FileNotFoundException("File " + fileName + " was not found");

                var fileInfo = new FileInfo(fileName);
                // FileInfo.Extension includes the dot and the comparison is case-sensitive, so
                // "data.VI2" gives ".VI2" and is routed to OpenFromSDCardFile.
                if (fileInfo.Extension != "." + this.FileExtension)
                {
                    return OpenFromSDCardFile(fileName);
                }

                tcvi2fileClass vi2File = new tcvi2fileClass();

                if (!vi2File.Load(fileName))
                {
                    throw new FileLoadException("file " + fileName + " is no vi2 file");
                }

                this.Logger.Info(vi2File.Count + " protocols found");

                // Exactly one protocol per file is accepted; both other counts throw before any
                // enumeration.
                if (vi2File.Count > 1)
                {
                    throw new LoggerProtocolException("found more than one protocols which is currently not supported");
                }
                else if (vi2File.Count == 0)
                {
                    throw new LoggerProtocolException("no protocols found");
                }

                this.Logger.Info("trying to read procotols");

                System.Collections.IEnumerator vi2FileEnum = null;

                try
                {
                    vi2FileEnum = (System.Collections.IEnumerator)vi2File._NewEnum;
                }
                catch (InvalidCastException ice)
                {
                    this.Logger.Error(SydaTia.Format.Exception(ice));

                    throw;
                }

                // The result of MoveNext is not checked; Count was verified to be 1 above.
                vi2FileEnum.MoveNext();

                Tcddka.Protocol protocol = (Tcddka.Protocol)vi2FileEnum.Current;

                // The file is registered only after its protocol was read, so the exceptions above
                // leave the map unchanged.
                vi2Handles.Add(fileName, vi2File);

                ProtocolMeasurement protMess = new ProtocolMeasurement(protocol);
                // Deleting the returned measurement therefore releases this file object and frees
                // the name for another import.
                protMess.DeleteProtocolCallback = () => DisposeFileResources(fileName);
                protMess.InitChannels();

                vi2File = null;

                return protMess;
            }
            finally
            {
                EnableMainWindowAndShowDefaultCursor();
            }
        }

        /// <summary>
        /// The converter's result must be a Protocol; anything else, null included, raises
        /// ArgumentException carrying the file name. The converter is released in the finally block
        /// on every path. The result is not registered in vi2Handles and gets no
        /// DeleteProtocolCallback.
        /// </summary>
        IMeasurement OpenFromSDCardFile(String fileName)
        {
            tc17cfile tc17cfile = null;
            object convertResult = null;
            try
            {
                tc17cfile = new tc17cfileClass();
                convertResult = tc17cfile.Convert(fileName);
                Protocol protocol = convertResult as Protocol;
                if (protocol != null)
                {
                    ProtocolMeasurement protMess = new ProtocolMeasurement(protocol);
                    protMess.InitChannels();
                    return protMess;
                }
                throw new ArgumentException(fileName);
            }
            finally
            {
                if (tc17cfile != null && Marshal.IsComObject(tc17cfile))
                {
                    Marshal.ReleaseComObject(tc17cfile);
                }
            }
            
        }

        /// <summary>
        /// Names not in the map are ignored, so repeated calls do nothing. The entry is removed
        /// before the COM object is released.
        /// </summary>
        public override void DisposeFileResources(String fileName)
        {
            if (ModelIEVI2.vi2Handles.ContainsKey(fileName))
            {
                tcvi2fileClass vi2File = ModelIEVI2.vi2Handles[fileName];
                ModelIEVI2.vi2Handles.Remove(fileName);

                ComCleanup(ref vi2File);

                Collect();
            }
        }
    }
}
