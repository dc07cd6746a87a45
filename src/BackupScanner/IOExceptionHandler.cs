/*
 * Runs a caller-supplied delegate and converts any exception it throws into a false result,
 * writing the exception text to Trace instead of letting it propagate. The CustomAction overload
 * passes on the delegate's own bool, while the Action overload reports true when the action
 * completes.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace BackupScanner
{
    public class IOExceptionHandler
    {
        public delegate bool CustomAction();

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool Invoke(CustomAction code)
        {
            try
            {
                if (code == null)
                    return false;
                return code();
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine(e.ToString());
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                Trace.WriteLine(e.ToString());
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            // Reached only after a catch block has run; all three handlers log the same way, so
            // the caller cannot tell which exception occurred.
            return false;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool Invoke(Action code)
        {
            try
            {
                if (code == null)
                    return false;
                code();
                // True here means only that the Action did not throw; a null Action returns false
                // without logging anything.
                return true;
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine(e.ToString());
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                Trace.WriteLine(e.ToString());
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return false;
        }
    }
}
