// Stand-in for the maker's framework (BelriFen.FrameWork), which can't be had: the services'
// exception, with only the members that the project calls.
using System;
using BelriFen.FrameWork.Common.CommonDeclare;
using BelriFen.FrameWork.Logger;

namespace BelriFen.FrameWork.Common
{
    /// <summary>Wraps what failed below a service, with its level, and records itself.</summary>
    public class CommonException : Exception
    {
        public CommonException(Exception ex, EnumExceptionLevel level)
            : base(ex.Message, ex)
        {
            Level = level;
            LogWriter.Write(level + ": " + ex);
        }

        public EnumExceptionLevel Level { get; }
    }
}
