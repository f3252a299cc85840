/*
 * Handles CRUD for leasing-removal records: GetCRUDDAO supplies the DAO the base class works with,
 * GetNewItemWithMapping takes the base-mapped item and, when the incoming JSON names a leasing
 * with a positive id, replaces its Leasing with one loaded from the database, and IsValidate adds
 * errors to the base result for a missing removal date or reason.
 */
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.DAL.Registration;

namespace IS.GTNExpert.BLL.Registration
{
    /// <summary>
    /// Бизнес слой для работы с лизингом
    /// </summary>
    public class LeasingRemovalBLL : AbstractCRUDBLL<LeasingRemoval>
    {

        public LeasingRemovalBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        #region Реализованные методы

        /// <summary>
        /// Метод возвращает соответствующий DAO
        /// </summary>
        public override IAbstractDAO<LeasingRemoval> GetCRUDDAO()
        {
            // The DAO is obtained from the factory on each call instead of being held in a field.
            return this.GetDAOFactory().GetDAO<LeasingRemovalDAO, IAbstractDAO<LeasingRemoval>>();
        }        

        /// <summary>
        /// Метод получения объекта
        /// </summary>
        /// <param name="jsonItem">Заполненный из json объект</param>
        /// <param name="executeType">Тип операции</param>
        /// <param name="queryParamDeserialize">Параметры</param>
        /// <returns>Результат</returns>
        protected override PrepareItemResult<LeasingRemoval> GetNewItemWithMapping(LeasingRemoval jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            PrepareItemResult<LeasingRemoval> result = base.GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);

            // Устаналиваем лизинг            
            if (jsonItem.Leasing != null && jsonItem.Leasing.Id > 0)
            {
                // A null leasing or one with an id of zero or less is left as the base mapping set
                // it; otherwise the full Leasing is loaded by id and replaces the deserialized
                // object.
                result.Item.Leasing = this.GetDAOFactory().GetDAO<LeasingDAO, IAbstractDAO<Leasing>>().GetById(jsonItem.Leasing.Id);
            }

            // Success is set unconditionally, overriding whatever the base mapping reported.
            result.IsSuccessPrepare = true;
            return result;
        }
        #endregion

        #region Переопределенные методы

        public override ValidateResult IsValidate(LeasingRemoval item, BaseParamValidate baseParamValidate)
        {
            ValidateResult result = base.IsValidate(item, baseParamValidate);

            // Each missing field adds its own error whose text is just the field name; base errors
            // are kept, so both checks can add to a result that already failed.
            if (item.RemovalDate == null)
            {
                result.AddError("Дата снятия");
            }

            if (string.IsNullOrWhiteSpace(item.RemovalReason))
            {
                result.AddError("Причина снятия");
            }

            return result;
        }

        #endregion
    }
}
