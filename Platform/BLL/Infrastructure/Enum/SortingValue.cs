namespace IS.GTNExpert.Platform.BLL.Infrastructure.Enum
{
    /// <summary>
    /// Порядок сортировки
    /// </summary>
    public enum OrderType
    {
        ASC = 0,
        DESC = 1
    }

    /// <summary>
    /// Сортировка по свойству
    /// </summary>
    public class SortingValue
    {
        /// <summary>
        /// The name is stored as given and is not checked against any property here. Ascending is
        /// used when no order is passed.
        /// </summary>
        public SortingValue(string name, OrderType orderType = OrderType.ASC)
        {
            Name = name;
            OrderType = orderType;
        }

        /// <summary>
        /// Имя свойства
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Порядок
        /// </summary>
        public OrderType OrderType { get; private set; }
    }
}
