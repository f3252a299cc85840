/*
 * Holds the user rights and unit of work that every derived business class uses, and derives the
 * current inspector and inspectorate from those rights. GetAll chains three overridable steps:
 * default values are applied to the parameters, the list DAO is chosen, and the default sort is
 * added. DAOs come from a new DAOFactory on each call, all bound to the same unit of work.
 * Validation and create-item strategies are hooks that pass by default or return a blank object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Platform.BLL.Common;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL
{
    /// <summary>
    /// Базовая бизнес-логика объекта
    /// </summary>
    public abstract class BaseBLL<T, TQueryParam>
        where T : DomainObject, new()
        where TQueryParam : BaseQueryParam
    {
        #region Fields

        /// <summary>
        /// May be null; the inspector property below tolerates that.
        /// </summary>
        protected List<UserRights> _userRights;

        protected UnitOfWorkBase uow;

        #endregion

        #region Constructors

        protected BaseBLL(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            _userRights = userRights;
            this.uow = uow;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Инспектор текущего пользователя
        /// </summary>
        protected Inspector CurrentUserInspector
        {
            // Takes the first rights entry that has an inspector, e.g. [entry without inspector,
            // entry with inspector A] gives A. Returns null when the list is null, empty or has no
            // inspector.
            get { return _userRights?.Select(r => r.Inspector).FirstOrDefault(i => i != null); }
        }

        /// <summary>
        /// Инспекция текущего пользователя
        /// </summary>
        protected Inspectorate CurrentUserInspectorate
        {
            // Null when there is no current inspector or it has no inspectorate.
            get { return CurrentUserInspector?.Inspectorate; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Список объектов по параметрам
        /// </summary>
        public IList GetAll(TQueryParam param)
        {
            // The parameter defaults are applied before the DAO call, and the sort comes from
            // DefaultSortGetAll, which is by Id unless overridden.
            return GetAllDAO().GetAll(SetDefaultValuesBaseQueryParamForGetAll(param), DefaultSortGetAll());
        }

        /// <summary>
        /// Проверка объекта бизнес-правилами
        /// </summary>
        public virtual ValidateResult IsValidate(T item, BaseParamValidate baseParamValidate)
        {
            // A fresh ValidateResult has IsValidate true, so objects pass unless a subclass adds
            // errors.
            return new ValidateResult();
        }

        #endregion

        #region Protected methods

        protected DAOFactory GetDAOFactory()
        {
            // A new factory per call, but each one wraps the same unit of work, so all DAOs share
            // one context.
            return new DAOFactory(uow);
        }

        protected TDAO GetDAO<TDAO>()
        {
            return GetDAOFactory().GetDAO<TDAO>();
        }

        protected TInterface GetDAO<TDAO, TInterface>()
        {
            return GetDAOFactory().GetDAO<TDAO, TInterface>();
        }

        /// <summary>
        /// DAO для получения списка
        /// </summary>
        protected virtual IAbstractGetAllDAO GetAllDAO()
        {
            // The generic AbstractDAO for T, exposed only through its list interface.
            return GetDAO<AbstractDAO<T>, IAbstractGetAllDAO>();
        }

        /// <summary>
        /// Сортировка списка по умолчанию
        /// </summary>
        protected virtual SortingValue DefaultSortGetAll()
        {
            // PropertyName returns "Id" here, so lists are ordered by the identifier.
            return new SortingValue(PropertyName<T>.Get(p => p.Id));
        }

        /// <summary>
        /// Установка значений параметров списка по умолчанию
        /// </summary>
        protected virtual TQueryParam SetDefaultValuesBaseQueryParamForGetAll(TQueryParam param)
        {
            // Returns the parameters unchanged; overrides fill in defaults.
            return param;
        }

        /// <summary>
        /// Фабрика стратегий формирования объекта для создания
        /// </summary>
        protected virtual IGetItemForCreateStrategyFactory<T> GetCreateItemStrategyFactory(ICreateParam param)
        {
            // Passes the current inspector and inspectorate so strategies can fill user-dependent
            // fields.
            return new GetItemForCreateStrategyFactory<T>(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }

        #endregion
    }

    /// <summary>
    /// Базовая бизнес-логика объекта с параметрами списка по умолчанию
    /// </summary>
    public abstract class BaseBLL<T> : BaseBLL<T, BaseQueryParam>
        where T : DomainObject, new()
    {
        protected BaseBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }
    }
}
