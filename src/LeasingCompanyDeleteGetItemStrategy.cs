/*
 * Delete strategy for leasing companies: it blocks removal while any leasing refers to the
 * company, and otherwise defers to the standard delete behaviour.
 */
using System;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL.GetItemStrategy;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.SimpleRestriction;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registration
{
    public class LeasingCompanyDeleteGetItemStrategy : DeleteItemStrategy<LeasingCompany>
    {
        #region Constructors
        public LeasingCompanyDeleteGetItemStrategy(IAbstractDAO<LeasingCompany> dao, UnitOfWorkBase uow)
            : base(dao, uow)
        {
          
        }

        
        #endregion
        protected override LeasingCompany CreateItem(LeasingCompany item)
        {
            ILeasingDAO leasingDAO = GetDAOFactory().GetDAO<LeasingDAO, ILeasingDAO>();

            // A true result means the company id is still in use. The thrown exception then stops
            // the delete before base.CreateItem runs.
            if (leasingDAO.GetByLeasingCompanyId(item.Id))
            {
                throw new Exception("Нельзя удалить запись!");
            }
          
            return base.CreateItem(item);
        }
    }
}
