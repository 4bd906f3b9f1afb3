/*
 * Returns a list of ExF_PayOutListEntity rows by passing a dictionary of arguments straight to
 * ExF_PayOutListDBO.GetF_PayOutListCollectionAny. When the DataAccess has no scope, the query runs
 * inside a new CommonScope that this method completes; otherwise it runs in the caller's existing
 * scope. Any exception is rethrown wrapped as a warning-level CommonException.
 */
using System;
using System.Collections.Generic;
using BelriFen.FrameWork.Common;
using BelriFen.FrameWork.DAService;
using BelriFen.Obrenix.BusinessInterface;
using BelriFen.Obrenix.BusinessEntity;
using System.Data.OracleClient;

using BelriFen.Obrenix.BusinessImplement;

namespace BelriFen.Obrenix.BusinessImplement
{
    public class ExF_PayOutListService : BusinessObject, IExF_PayOutListService
    {
        Random rd;

        public ExF_PayOutListService()
        {
            rd = new Random();
        }

        public ExF_PayOutListService(DataAccess dac)
        {
            // A null argument falls back to a new DataAccess, so dac is always set after this
            // constructor.
            if (dac == null) this.dac = new DataAccess(); else this.dac = dac;
        }

        #region IExF_PayOutListService Members


        public List<ExF_PayOutListEntity> GetF_FundChangeInfoCollectionAny(Dictionary<string, object> args)
        {
            try
            {
                List<ExF_PayOutListEntity> list = new List<ExF_PayOutListEntity>();
                if (this.dac.Scope == null)
                {
                    using (CommonScope scopedac = new CommonScope(this.dac))
                    {
                        list = new ExF_PayOutListDBO(this.dac).GetF_PayOutListCollectionAny(args);

                        // If the DBO call throws, Complete is skipped before the using block
                        // disposes the scope.
                        scopedac.Complete();
                    }
                }
                else
                {
                    list = new ExF_PayOutListDBO(this.dac).GetF_PayOutListCollectionAny(args);
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new CommonException(ex, CommonDeclare.EnumExceptionLevel.Warning);
            }
        }


        #endregion

    }
}
