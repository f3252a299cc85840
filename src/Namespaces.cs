// Пространства имен, которые подключают файлы бизнес-логики и в которых для них ничего нет
namespace IS.GTNExpert.BLL.NSI.GetItemStrategy { }
namespace IS.GTNExpert.Core.Data.UpdateItem { }
namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes { }
namespace IS.GTNExpert.Platform.BLL.CreateItemStrategy.Strategy { }
namespace IS.GTNExpert.Platform.BLL.Enum { }
namespace IS.GTNExpert.Platform.BLL.GetItemStrategy.Interface { }
namespace IS.GTNExpert.Platform.BLL.Infrastructure.Exception { }
namespace IS.GTNExpert.Platform.BLL.Infrastructure.Execute { }
namespace IS.GTNExpert.Platform.BLL.Key { }
namespace IS.GTNExpert.Platform.BLL.Msg { }
namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.Restriction { }
namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.SimpleRestriction { }
