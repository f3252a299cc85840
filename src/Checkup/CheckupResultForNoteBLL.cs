/*
 * Provides CRUD business logic for CheckupResultForNote records on top of AbstractCRUDBLL. The
 * constructor hands the base an OnlyMainInspectorateValidateRightItem as its rights validator.
 * Both DAO overrides ask the DAO factory for CheckupResultForNoteDAO, once through the list
 * interface and once through the typed CRUD interface. The default list order is Name ascending.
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
using IS.GTNExpert.Platform.BLL.Validate;

namespace IS.GTNExpert.BLL.Registration.Checkup
{
    /// <summary>
    /// Бизнес-логика результатов осмотра для примечаний
    /// </summary>
    public class CheckupResultForNoteBLL : AbstractCRUDBLL<CheckupResultForNote>
    {
        #region ctp
        /// <summary>
        /// Unlike MortgageCompanyBLL and InsuranceCompanyBLL, this constructor passes an item
        /// rights validator to the base.
        /// </summary>
        public CheckupResultForNoteBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow, new OnlyMainInspectorateValidateRightItem())
        {
        }
        #endregion

        #region Override CRUDAbstractBLL

        /// <summary>
        /// Получение интерфейса для работы с данными
        /// </summary>
        /// <returns></returns>
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            // This is the same DAO class that GetCRUDDAO returns, exposed only through the list
            // interface.
            return GetDAOFactory().GetDAO<CheckupResultForNoteDAO, IAbstractGetAllDAO>();
        }
        /// <summary>
        /// Получение интерфейса для работы с данными
        /// </summary>
        /// <returns></returns>
        public override IAbstractDAO<CheckupResultForNote> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<CheckupResultForNoteDAO, IAbstractDAO<CheckupResultForNote>>();
        }
        /// <summary>
        /// Сортировка по умолчанию
        /// </summary>
        /// <returns></returns>
        protected override SortingValue DefaultSortGetAll()
        {
            // The lambda names the sort column by expression rather than by a string literal, so
            // the compiler checks the property.
            return new SortingValue(PropertyName<CheckupResultForNote>.Get(p => p.Name), OrderType.ASC);
        }

        #endregion //Override CRUDAbstractBLL
    }
}
