// Stand-in for the host's tracer: errors and warnings go to the trace output.
using System;
using System.Diagnostics;

namespace Nokia.CareSuite.Diagnostics
{
    public static class Tracer<T>
    {
        public static void WriteError(Exception exception)
        {
            Trace.TraceError("{0}: {1}", typeof(T).Name, exception);
        }

        public static void WriteWarning(Exception exception)
        {
            Trace.TraceWarning("{0}: {1}", typeof(T).Name, exception);
        }
    }
}
