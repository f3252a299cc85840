using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Registration;
using IS.GTNExpert.DAL.Registration.Interface;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using System.Collections.Generic;
using System;

namespace IS.GTNExpert.BLL.Registration
{
    /// <summary>
    /// БЛЛ Представления ТС
    /// </summary>
    public class CarViewBLL : BaseBLL<CarView>
    {
        protected ICarViewDAO carViewDAO;

        public CarViewBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            // The lookup methods below use this DAO built directly on uow. GetAll gets its DAO
            // through base.GetDAO instead.
            this.carViewDAO = new CarViewDAO(uow);
        }

        #region Декомпозированные методы

        /// <summary>
        /// Метод возвращает DAO для получения всех записей
        /// </summary>
        /// <returns></returns>
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return base.GetDAO<CarViewDAO, IAbstractGetAllDAO>();
        }

        #endregion

        /// <summary>
        /// Вывод данных ТС по ГРЗ(литер, цифр).
        /// </summary>
        /// <param name="issuedGrz">GRZ заголовок</param>
        /// <returns></returns>
        public CarView GetByGRZ(string issuedGrz)
        {
            return this.carViewDAO.GetByGRZ(issuedGrz);
        }

        /// <summary>
        /// Возвращает список для печати отчета 44 из списка полученных Id
        /// </summary>
        /// <remarks>
        /// Раб лист 1523 Печать контрольного талона
        /// </remarks>
        public List<CarView> GetListCarViewForPrint(List<long> listId)
        {
            // The result keeps the order of listId. A repeated id gives a repeated entry.
            List<CarView> result = new List<CarView>();

            foreach (long carId in listId)
            {
                try
                {
                    // Whatever GetById returns for an unknown id is added to the list as is.
                    result.Add(this.carViewDAO.GetById(carId));
                }
                catch(Exception ex)
                {
                    // The first failing id stops the whole list. The original error is kept as the
                    // inner exception.
                    throw new Exception("Ошибка в методе запроса списка ТС по Id (GetListCarViewForPrint)", ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Вывод данных ТС по ПСМ.
        /// </summary>
        /// <param name="issuedPsm">PSM заголовок</param>
        /// <returns></returns>
        public CarView GetByPsm(string issuedPsm)
        {
            return this.carViewDAO.GetByPsm(issuedPsm);
        }

        /// <summary>
        /// По заголовком протокола выводится список представлений ТС
        /// </summary>
        /// <param name="personNumber"></param>
        /// <param name="isArchive"></param>
        /// <returns>Список представлений ТС(gtn_carview)</returns>
        public List<CarView> Get(long personNumber, bool isArchive)
        {
            // Null and -1 are always passed as the last two DAO arguments.
            return this.carViewDAO.Get(personNumber, isArchive, null, -1);
        }

        /// <summary>
        /// Вывод данных ТС по СВР.
        /// </summary>
        /// <param name="issuedSvr">SVR заголовок</param>
        /// <returns></returns>
        public CarView GetBySvr(string issuedSvr)
        {
            return this.carViewDAO.GetBySvr(issuedSvr);
        }

        /// <summary>
        /// Метод получения Транспортного средства для представления в окне поиска
        /// строится на базе представления gtn_carview
        /// </summary>
        /// <param name="currentSpecialDocNum">номер документа, по которому нужно получить ТС</param>
        /// <param name="type">тип документа (ГРЗ, ПСМ, СВР)</param>
        /// <returns></returns>
        public CarView GetCarView(string currentSpecialDocNum, string type)
        {
            CarView carView;
            // The type must match "ГРЗ", "ПСМ" or "СВР" exactly, case included. Any other value,
            // or null, gives null without a query.
            if (string.Equals(type, "ГРЗ"))
            {
                carView = GetByGRZ(currentSpecialDocNum);
            }
            else if (string.Equals(type, "ПСМ"))
            {
                carView = GetByPsm(currentSpecialDocNum);
            }
            else if (string.Equals(type, "СВР"))
            {
                carView = GetBySvr(currentSpecialDocNum);
            }
            else
            {
                carView = null;
            }
            return carView;
        }

    }
}
