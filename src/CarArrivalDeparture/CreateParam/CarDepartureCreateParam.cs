namespace IS.GTNExpert.BLL.Registration.CarArrivalDeparture.CreateParam
{
    using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;

    /// <summary>
    /// Входные параметры для формирования CarDeparture при создании.
    /// </summary>
    public class CarDepartureCreateParam : CreateParam
    {
        #region Properties

        /// <summary>
        /// Получение или установление Id ТС.
        /// </summary>
        public long? Car_Id { get; set; }

        #endregion
    }
}
