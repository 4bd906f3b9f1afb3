// Stand-in for the maker's framework (BelriFen.FrameWork), which can't be had: its logger, as a
// Trace line.
using System.Diagnostics;

namespace BelriFen.FrameWork.Logger
{
    public static class LogWriter
    {
        public static void Write(string message)
        {
            Trace.WriteLine(message, "BelriFen");
        }
    }
}
