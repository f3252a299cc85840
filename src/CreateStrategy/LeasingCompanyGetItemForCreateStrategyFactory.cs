/*
 * Makes new LeasingCompany objects start as active. The factory overrides GetStrategy to return
 * LeasingCompanyItemStrategy. That strategy takes the object built by DefaultItemStrategy and sets
 * IsActive to true before returning it.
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
    /// Стратегия для формирования лизинговой компании при создании операции
    /// </summary>
    public class LeasingCompanyGetItemForCreateStrategyFactory : GetItemForCreateStrategyFactory<LeasingCompany>
    {
        public LeasingCompanyGetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param,
            Inspector inspector, Inspectorate inspectorate)
            : base(uow, param, inspector, inspectorate)
        { }

        protected override IGetItemForCreateStrategy<LeasingCompany> GetStrategy()
        {
            return new LeasingCompanyItemStrategy(uow, param);
        }
    }

    /// <summary>
    /// Стратегия для формирования лизинговой компании при создании операции
    /// </summary>
    public class LeasingCompanyItemStrategy : IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategies.DefaultItemStrategy<LeasingCompany>
    {
        public LeasingCompanyItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
            : base(uow, createParam)
        { }

        /// <summary>
        /// Every property except IsActive comes from DefaultItemStrategy.Get(), and IsActive is
        /// forced to true whatever the base set.
        /// </summary>
        public override LeasingCompany Get()
        {
            LeasingCompany res = base.Get();
            res.IsActive = true;

            return res;
        }
    }
}
