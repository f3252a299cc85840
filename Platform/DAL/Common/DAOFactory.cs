using System;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Фабрика DAO на контексте базы данных
    /// </summary>
    public class DAOFactory
    {
        private readonly UnitOfWorkBase uow;

        public DAOFactory(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        /// <summary>
        /// Создание DAO по его типу
        /// </summary>
        public TDAO GetDAO<TDAO>()
        {
            return (TDAO)Activator.CreateInstance(typeof(TDAO), uow);
        }

        /// <summary>
        /// Создание DAO по его типу с приведением к интерфейсу
        /// </summary>
        public TInterface GetDAO<TDAO, TInterface>()
        {
            return (TInterface)(object)GetDAO<TDAO>();
        }
    }
}
