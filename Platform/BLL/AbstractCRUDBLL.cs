/*
 * Runs create, update and delete requests for one entity type, reporting the outcome in a
 * ResultSave instead of throwing. Save first checks the current user's inspectorate rights. It
 * then lets the strategy registered for the ExecuteType turn the incoming json object into the
 * object to persist. Deletes go straight to DeleteSaveContext without business validation; creates
 * and updates must pass IsValidate before the DAO saves. The strategy factory is built once per
 * instance from GetCRUDDAO and the shared unit of work. Subclasses supply GetCRUDDAO and may
 * override the preparation and delete steps.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.GetItemStrategy;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.BLL.Validate;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL
{
    /// <summary>
    /// Бизнес-логика создания, изменения и удаления объекта
    /// </summary>
    public abstract class AbstractCRUDBLL<T, TQueryParam> : BaseBLL<T, TQueryParam>, IAbstractCRUDBLL<T, TQueryParam>
        where T : DomainObject, new()
        where TQueryParam : BaseQueryParam
    {
        #region Fields

        /// <summary>
        /// Проверка прав на изменение
        /// </summary>
        protected OnlyMainInspectorateValidateRightItem validateRightItem;

        /// <summary>
        /// Cached on the first GetItemStrategyFactory call, so strategies swapped in with
        /// ReplaceStrategy stay in effect for the life of this instance.
        /// </summary>
        private GetItemStrategyFactory<T> getItemStrategyFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// With no rights checker, Save skips the inspectorate check entirely.
        /// </summary>
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, OnlyMainInspectorateValidateRightItem validateRightItem)
            : base(userRights, uow)
        {
            this.validateRightItem = validateRightItem;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// DAO для создания, изменения и удаления
        /// </summary>
        public abstract IAbstractDAO<T> GetCRUDDAO();

        /// <summary>
        /// Новый объект для создания
        /// </summary>
        public T GetItemForCreate(ICreateParam param)
        {
            // Goes through the overridable BaseBLL factory, which receives the current inspector
            // and inspectorate along with the create parameters.
            return GetCreateItemStrategyFactory(param).CreateStrategy().Get();
        }

        /// <summary>
        /// Сохранение объекта: создание, изменение или удаление
        /// </summary>
        public ResultSave Save(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize, BaseParamValidate baseParamValidate)
        {
            // Starts with IsSuccess true; each failure path below calls SetError and returns this
            // same object.
            var resultSave = new ResultSave();
            try
            {
                // A user with no inspector, or whose inspector has no inspectorate, fails here
                // because IsValidate rejects a null inspectorate.
                if (validateRightItem != null && !validateRightItem.IsValidate(CurrentUserInspectorate))
                {
                    resultSave.SetError(OnlyMainInspectorateValidateRightItem.Message);
                    return resultSave;
                }

                // For Create this is the json object itself, for Update the stored object with the
                // json values copied onto it, and for Delete the stored object loaded by the json
                // Id. IsSuccessPrepare is not checked afterwards.
                PrepareItemResult<T> prepareItemResult = GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);
                if (executeType == ExecuteType.Delete)
                {
                    // Deletes return before IsValidate; baseParamValidate is passed through so
                    // overrides can apply their own delete checks.
                    return DeleteSaveContext(prepareItemResult, baseParamValidate, resultSave);
                }

                // Validation runs on the prepared object, so for Update it sees stored values
                // merged with the incoming ones.
                ValidateResult validateResult = IsValidate(prepareItemResult.Item, baseParamValidate);
                if (!validateResult.IsValidate)
                {
                    resultSave.SetError(validateResult.Message);
                    return resultSave;
                }

                GetCRUDDAO().Save(prepareItemResult.Item);
            }
            catch (Exception ex)
            {
                // Every exception, including a missing strategy or a DAO failure, becomes a failed
                // result whose message holds the whole inner-exception chain joined by newlines,
                // e.g. outer "A" with inner "B" gives "A", newline, "B".
                resultSave.SetError(ExceptionHelper.GetFullMessage(ex));
            }

            return resultSave;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Фабрика стратегий получения объекта по типу действия
        /// </summary>
        protected GetItemStrategyFactory<T> GetItemStrategyFactory()
        {
            // The null-coalescing assignment builds the factory only when the field is still null
            // and then returns the cached one.
            return getItemStrategyFactory ?? (getItemStrategyFactory = new GetItemStrategyFactory<T>(GetCRUDDAO(), uow));
        }

        /// <summary>
        /// Объект для сохранения, полученный стратегией типа действия
        /// </summary>
        protected virtual PrepareItemResult<T> GetNewItemWithMapping(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            // GetStrategy indexes a dictionary, so an ExecuteType with no registered strategy
            // throws, and Save's catch turns that into an error.
            return new PrepareItemResult<T>
            {
                Item = GetItemStrategyFactory().GetStrategy(executeType).Get(jsonItem),
                IsSuccessPrepare = true
            };
        }

        /// <summary>
        /// Удаление объекта
        /// </summary>
        protected virtual ResultSave DeleteSaveContext(PrepareItemResult<T> prepareItemResult, BaseParamValidate baseParamValidate, ResultSave resultSave)
        {
            // Deletes immediately through the DAO and returns the caller's unchanged result, which
            // is still a success.
            GetCRUDDAO().Delete(prepareItemResult.Item);
            return resultSave;
        }

        #endregion
    }

    /// <summary>
    /// Бизнес-логика создания, изменения и удаления объекта с параметрами списка по умолчанию
    /// </summary>
    public abstract class AbstractCRUDBLL<T> : AbstractCRUDBLL<T, BaseQueryParam>, IAbstractCRUDBLL<T>
        where T : DomainObject, new()
    {
        /// <summary>
        /// Same as the two-parameter generic form, with BaseQueryParam as the list parameter type.
        /// </summary>
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, OnlyMainInspectorateValidateRightItem validateRightItem)
            : base(userRights, uow, validateRightItem)
        {
        }
    }
}
