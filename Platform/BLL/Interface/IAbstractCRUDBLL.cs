using System.Collections;
using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.GTNExpert.Platform.BLL.Infrastructure;
using IS.GTNExpert.Platform.BLL.Param;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Platform.BLL.Interface
{
    /// <summary>
    /// Бизнес-логика создания, изменения и удаления объекта
    /// </summary>
    public interface IAbstractCRUDBLL<T, TQueryParam>
        where T : DomainObject, new()
        where TQueryParam : BaseQueryParam
    {
        IList GetAll(TQueryParam param);

        T GetItemForCreate(ICreateParam param);

        ResultSave Save(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize, BaseParamValidate baseParamValidate);
    }

    /// <summary>
    /// Бизнес-логика создания, изменения и удаления объекта с параметрами списка по умолчанию
    /// </summary>
    public interface IAbstractCRUDBLL<T> : IAbstractCRUDBLL<T, BaseQueryParam>
        where T : DomainObject, new()
    {
    }
}
