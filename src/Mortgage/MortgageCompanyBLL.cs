/*
 * Provides CRUD business logic for MortgageCompany records on top of AbstractCRUDBLL. Both DAO
 * overrides ask the DAO factory for MortgageCompanyDAO, once through the list interface and once
 * through the typed CRUD interface. The default list order is Name ascending. Unlike
 * InsuranceCompanyBLL, it neither writes an inspectorate into list queries nor supplies a create
 * strategy, so those steps keep the base behaviour.
 */
using System.Collections.Generic;

using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Core.Data.UpdateItem;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.BLL.Common;

using IS.GTNExpert.BLL.Registration.CreateStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;

namespace IS.GTNExpert.BLL.Registration.Mortgage
{
    /// <summary>
    /// Бизнес-логика залогодержателя
    /// </summary>
    public class MortgageCompanyBLL : AbstractCRUDBLL<MortgageCompany>
    {
        #region ctp
        /// <summary>
        /// No item rights validator is passed to the base, unlike CheckupResultForNoteBLL.
        /// </summary>
        public MortgageCompanyBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }
        #endregion

        #region Implementation AbstractCRUDBLL

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<MortgageCompanyDAO, IAbstractGetAllDAO>();
        }

        public override IAbstractDAO<MortgageCompany> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<MortgageCompanyDAO, IAbstractDAO<MortgageCompany>>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue(PropertyName<MortgageCompany>.Get(p => p.Name), OrderType.ASC);
        }

        #endregion //Implementation AbstractCRUDBLL
    }
}
