/*
 * Makes new InsuranceCompany objects start as active. The factory overrides GetStrategy to return
 * InsuranceCompanyItemStrategy. That strategy takes the object built by DefaultItemStrategy and
 * sets IsActive to true before returning it. InsuranceCompanyBLL uses this factory for its
 * create-item step.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Core.Data.UpdateItem;

using IS.GTNExpert.Platform.BLL.CreateItemStrategy;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;

namespace IS.GTNExpert.BLL.Registration.CreateStrategy
{
    /// <summary>
    /// Стратегия для формирования страховой компании при создании операции
    /// </summary>
    public class InsuranceCompanyGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<InsuranceCompany>
    {
        public InsuranceCompanyGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param,
            Inspector inspector, Inspectorate inspectorate)
            : base(uow, param, inspector, inspectorate)
        { }

        protected override IGetItemForCreateStrategy<InsuranceCompany> GetStrategy()
        {
            return new InsuranceCompanyItemStrategy(uow, param);
        }
    }

    /// <summary>
    /// Стратегия для формирования страховой компании при создании операции
    /// </summary>
    public class InsuranceCompanyItemStrategy : IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies.DefaultItemStrategy<InsuranceCompany>
    {
        public InsuranceCompanyItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
            : base(uow, createParam)
        { }

        /// <summary>
        /// Every property except IsActive comes from DefaultItemStrategy.Get(), and IsActive is
        /// forced to true whatever the base set.
        /// </summary>
        public override InsuranceCompany Get()
        {
            InsuranceCompany res = base.Get();
            res.IsActive = true;

            return res;
        }
    }
}
