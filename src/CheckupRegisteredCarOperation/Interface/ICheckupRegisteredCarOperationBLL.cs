namespace IS.GTNExpert.BLL.Registration.CheckupRegisteredCarOperation.Interface
{
    using IS.GTNExpert.Platform.BLL.Common;

    /// <summary>
    /// Интерфейс для бизнес-логики ICheckupRegisteredCarOperationBLL
    /// </summary>
    public interface ICheckupRegisteredCarOperationBLL
    {
        /// <summary>
        /// Проверка на пройденые тех осмотры в этом году по Id ТС
        /// </summary>
        /// <param name="car_id">Id ТС</param>
        /// <returns>Результат выполнения</returns>
        ValidateResult GetCheckupsThisYear(long? car_id);
    }
}
