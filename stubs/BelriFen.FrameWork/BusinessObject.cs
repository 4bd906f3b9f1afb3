// Stand-in for the maker's framework (BelriFen.FrameWork), which can't be had: the base of the
// services, with only the members that the project calls.
using BelriFen.FrameWork.DAService;

namespace BelriFen.FrameWork.Common
{
    /// <summary>Base of the services: holds the DataAccess they work on.</summary>
    public class BusinessObject
    {
        protected DataAccess dac;

        public BusinessObject()
        {
            dac = new DataAccess();
        }
    }
}
