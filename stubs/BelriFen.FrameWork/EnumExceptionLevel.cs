// Stand-in for the maker's framework (BelriFen.FrameWork), which can't be had: the exception
// levels that the project names.
namespace BelriFen.FrameWork.Common.CommonDeclare
{
    public enum EnumExceptionLevel
    {
        Error,
        Warning,
        EL_ERROR = Error,
    }
}
