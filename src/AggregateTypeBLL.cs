/*
 * A business-layer wrapper over AggregateTypeDAO. It resolves the DAO once in the constructor and
 * forwards Load and GetAll to it unchanged.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.Registartion
{
	public class AggregateTypeBLL : BaseBLL<AggregateType>
	{
		protected IAggregateTypeDAO aggregateTypeDAO;

		public AggregateTypeBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
		{
			// The DAO is resolved eagerly, so Load and GetAll both work on this single instance.
			aggregateTypeDAO = base.GetDAO<AggregateTypeDAO>();
		}

	 
		public void Load()
		{
			aggregateTypeDAO.Load();
		}

		public List<AggregateType> GetAll()
		{
			return aggregateTypeDAO.GetAll();
		}


	}
}
