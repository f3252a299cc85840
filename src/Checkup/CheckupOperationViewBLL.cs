/*
 * Gives read access to checkup operation views through a CheckupOperationViewDAO built over the
 * caller's unit of work. GetById passes straight through to that DAO, and the print helper
 * collects one view per car that has a checkup id.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.DAL.Registration.Checkup.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.GTNExpert.BLL.Registration.Checkup
{
    public class CheckupOperationViewBLL : BaseBLL<CheckupOperationView>
    {
        protected ICheckupOperationViewDAO checkupOperationViewDAO;

        #region ctp

        public CheckupOperationViewBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            this.checkupOperationViewDAO = new CheckupOperationViewDAO(uow);
        }

        #endregion //ctp

        public CheckupOperationView GetById(long checkupId)
        {
            return checkupOperationViewDAO.GetById(checkupId);
        }

        /// <summary>
        /// Cars with a null CheckupId are skipped, so the result can be shorter than the input.
        /// Order follows the input list, an empty input gives an empty list, and whatever the DAO
        /// returns for an id is added as it is.
        /// </summary>
        public List<CheckupOperationView> GetListOperationViewForPrint(List<CarView> listCarView)
        {
            List<CheckupOperationView> resultList = new List<CheckupOperationView>();

            foreach (CarView item in listCarView)
            {
                if(item.CheckupId != null)
                {
                    resultList.Add(checkupOperationViewDAO.GetById(item.CheckupId.Value));
                }
            }
            return resultList;
        }
    }
}
