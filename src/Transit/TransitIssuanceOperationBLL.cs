/*
 * Business layer for transit issuance operations, providing standard CRUD over TransitIssuanceDAO,
 * region-aware validation and a lookup by car deregistration. IsValidate first runs the base
 * checks. It then requires a TransitIssuanceParamValidate whose RegionCode selects the form
 * display settings, and those settings decide which fields are mandatory. The DAO is resolved
 * lazily, once per instance, through the TransitIssuanceDAO property, which
 * GetByCarDeregistrationId uses.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.Registration.Param;
using IS.GTNExpert.BLL.Registration.Interface;
using IS.GTNExpert.Core.Configuration;
using IS.GTNExpert.Core.Configuration.Registration.Transit.TransitIssuanceEditForm;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.DAL.Registration.Transit.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Infrastructure.Exception;
using IS.GTNExpert.Platform.BLL.Key;
using IS.GTNExpert.Platform.BLL.Msg;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.SimpleRestriction;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration.Transit
{
    /// <summary>
    /// БЛЛ для операции. Выдача временной транзитной регистрации 
    /// </summary>
    public class TransitIssuanceOperationBLL : AbstractCRUDBLL<TransitIssuance>, ITransitIssuanceOperationBLL
    {
        /// <summary>
        /// Backing field for the property below; it stays null until the property is first read.
        /// </summary>
        protected IAbstractDAO<TransitIssuance> transitIssuanceDAO;
        protected IAbstractDAO<TransitIssuance> TransitIssuanceDAO
        {
            get
            {
                // The first read calls GetCRUDDAO and caches the result, so later calls on this
                // instance reuse the same DAO object.
                if(transitIssuanceDAO == null)
                {
                    transitIssuanceDAO = GetCRUDDAO();
                }

                return transitIssuanceDAO;
            }
        }

        public TransitIssuanceOperationBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow) { }

        #region Overrides of AbstractCRUDBLL<TransitIssuance,BaseQueryParam>

        public override IAbstractDAO<TransitIssuance> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<TransitIssuanceDAO, IAbstractDAO<TransitIssuance>>();
        }

        #endregion

        #region IS.GTNExpert.Platform.BLL.AbstractCRUDBLL<IS.GTNExpert.Core.Data.TransitIssuance>, IS.GTNExpert.Platform.BLL.Interface.IAbstractCRUDBLL<IS.GTNExpert.Core.Data.TransitIssuance>, IS.GTNExpert.Platform.BLL.Interface.IAbstractCRUDBLL<IS.GTNExpert.Core.Data.TransitIssuance, IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery.BaseQueryParam>, IS.GTNExpert.Platform.BLL.Interface.IBaseBLL<IS.GTNExpert.Core.Data.TransitIssuance, IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery.BaseQueryParam> методы

        /// <summary>
        /// Проверка бизнес-логики со стороны бизнес-правил
        /// </summary>
        /// <param name="item">данные для проверки</param>
        /// <param name="baseParamValidate">параметры для бизнес-правил точки входа</param>
        /// <returns>результат проверки</returns>
        public override ValidateResult IsValidate(TransitIssuance item, BaseParamValidate baseParamValidate)
        {
            // Base validation runs first, and every message below is appended to its result, so
            // base messages are kept on every return path.
            ValidateResult validateResult = base.IsValidate(item, baseParamValidate);

            #region Параметры бизнес-правил точки входа

            //если параметры равны null
            if (baseParamValidate == null)
            {
                // With null parameters no region is known, so the field checks are skipped and the
                // result carries this message on top of any base messages.
                validateResult.AddMessage(@"Параметры бизнес правил равны null", false);
                return validateResult;
            }

            //если параметры не являются TransitIssuanceParamValidate
            if (!(baseParamValidate is TransitIssuanceParamValidate))
            {
                // Returning here skips the field checks. The type test above also guarantees that
                // the cast to TransitIssuanceParamValidate further down succeeds.
                validateResult.AddMessage(@"Некорректная передача параметров ""TransitIssuanceParamValidate""", false);
                return validateResult;
            }

            #endregion

            //получить основные атрибуты формы для региона
            BaseTransitIssuanceEditFormDisplaySettings baseTransitIssuanceEditFormDisplaySettings =
                new TransitIssuanceEditFormDisplaySettingsFactory(((TransitIssuanceParamValidate)baseParamValidate).RegionCode)
                    .GetDisplayFormSettings();

            //проверяем обязательные поля
            if ((baseTransitIssuanceEditFormDisplaySettings.Destination.IsRequired) &&
                (string.IsNullOrWhiteSpace(item.Destination)))
            {
                // A missing field does not stop validation: each failed check adds its own
                // message, so one call can report up to three.
                validateResult.AddMessage(@"Не заполнено поле ""Пункт следования""", false);
            }

            // This check and the next one are also conditioned on Destination.IsRequired, so for a
            // given region the three fields are either all required or none of them is.
            if ((baseTransitIssuanceEditFormDisplaySettings.Destination.IsRequired) &&
                (string.IsNullOrWhiteSpace(item.OwnershipDocument)))
            {
                validateResult.AddMessage(@"Не заполнено поле ""Документ на право собственности""", false);
            }

            if ((baseTransitIssuanceEditFormDisplaySettings.Destination.IsRequired) &&
                (!item.OwnershipDocumentIssueDate.HasValue))
            {
                validateResult.AddMessage(@"Не заполнено поле ""Дата выдачи документа""", false);
            }

            return validateResult;
        }

        #endregion

        public TransitIssuance GetByCarDeregistrationId(long carDeregistrationId)
        {
            // The DAO is cast directly to ITransitIssuanceDAO, so an InvalidCastException is
            // thrown if the CRUD DAO does not implement that interface.
            return ((ITransitIssuanceDAO)TransitIssuanceDAO).GetByCarDeregistrationId(carDeregistrationId);
        }
    }
}
