using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class TempRegistrationOperationBLL : BaseBLL<TempRegistrationOperation>
    {
        #region Constructors

        public TempRegistrationOperationBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            // The DAO is built directly on the same unit of work the base class receives.
            tempRegistrationOperationDAO = new TempRegistrationOperationDAO(uow);
        }

        #endregion

        protected ITempRegistrationOperationDAO tempRegistrationOperationDAO;

        #region Public methods
        /// <summary>
        /// получить операцию по временной регистрации по id.
        /// Если id == null, то возращаем null
        /// </summary>
        /// <param name="id">id операции</param>
        /// <returns>получить операцию по временной регистрации или null</returns>
        public TempRegistrationOperation GetById(long? id)
        {
            if (id == null)
            {
                return null;
            }

            // A null id never reaches the DAO. Whether an unknown id gives null or throws depends
            // on the DAO.
            return tempRegistrationOperationDAO.GetById((long)id);
        }
        #endregion
    }
}
