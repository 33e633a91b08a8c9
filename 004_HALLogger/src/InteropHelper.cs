using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace HAL_Logger
{
    public static class InteropHelper
    {
        /// <summary>
        /// Calls to the Conditional("DEBUG") externs are removed from builds without the DEBUG
        /// symbol.
        /// </summary>
        [DllImport("ole32.dll")]
        [Conditional("DEBUG")]
        public static extern void CoFreeUnusedLibraries();

        [DllImport("kernel32.dll")]
        public static extern bool IsDebuggerPresent();

        [DllImport("kernel32.dll")]
        [Conditional("DEBUG")]
        public static extern void DebugBreak();

        /// <summary>
        /// Performs garbage collection.  It is preferrable to call this when scope is exited such that the garbage collector can clean up the references.
        /// </summary>
        public static void Collect()
        {
            // Finalizers release runtime callable wrappers; waiting for them makes sure those COM
            // references are gone before this returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Releases the COM reference held by the supplied object, then sets it to null.
        /// </summary>
        /// <typeparam name="T">The type of the object; must be a COM type.  (E.G. TypeName.ClassObject).</typeparam>
        /// <param name="cleanMe">The object that is no longer needed.</param>
        public static void ComCleanup<T>(ref T cleanMe) where T : class
        {
            // A null reference is ignored, so calling this twice is harmless. Nulling the caller's
            // reference keeps the released wrapper from being used again.
            if (cleanMe != null)
            {
                if (Marshal.IsComObject(cleanMe))
                    Marshal.ReleaseComObject(cleanMe);
                cleanMe = null;
            }
        }

        /// <summary>
        /// Cleans up IEnumerator returned by Microsoft Excel that is a CustomAdapter which did not free the original COM interface.
        /// </summary>
        /// <param name="cleanMe"></param>
        public static void ComCleanup(ref System.Collections.IEnumerator cleanMe)
        {
            // Only ICustomAdapter enumerators have their underlying COM object released. Any other
            // enumerator, or null, is left alone.
            if (cleanMe != null)
                if (cleanMe is System.Runtime.InteropServices.ICustomAdapter)
                    Marshal.ReleaseComObject(((System.Runtime.InteropServices.ICustomAdapter)(cleanMe)).GetUnderlyingObject());
        }

    }

}
