/*
 * Read-only access to temporary registration views, plus a lookup of the view tied to a given
 * checkup temporary registration.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class TempRegistrationViewBLL : BaseBLL<TempRegistrationView>
    {
        #region Constructors

        public TempRegistrationViewBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        #endregion

        #region Overrides of BaseBLL<TempRegistrationView,BaseQueryParam>

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<TempRegistrationViewDAO>();
        }

        #endregion

        public TempRegistrationView GetByCheckupTempRegistrationId(long? id)
        {
            // The list DAO is reused for this lookup by casting it to ITempRegistrationViewDAO.
            // The nullable id is forwarded unchanged, so the DAO decides how a null id is handled.
            var baseDAO = GetAllDAO() as ITempRegistrationViewDAO;
            return baseDAO.GetByCheckupTempRegistrationId(id);
        }
    }
}
