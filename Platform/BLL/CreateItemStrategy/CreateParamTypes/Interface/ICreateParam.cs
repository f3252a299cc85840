namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface
{
    /// <summary>
    /// Входные параметры для формирования объекта при создании
    /// </summary>
    public interface ICreateParam
    {
    }

    /// <summary>
    /// Входные параметры для формирования объекта при создании
    /// </summary>
    public class CreateParam : ICreateParam
    {
    }
}
