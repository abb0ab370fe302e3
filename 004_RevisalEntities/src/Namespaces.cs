// Namespaces that the code imports but that declare nothing else.
namespace Revisal.Entities.Istorice { public static class Placeholder { } }
namespace Revisal.Entities.Utilitare { public static class Placeholder { } }
namespace Revisal.Entities.Extensions { public static class Placeholder { } }
namespace Revisal.Entities.BusinessLogic.Validation { public static class Placeholder { } }
namespace Revisal.Entities.Nomenclature { public static class Placeholder { } }
namespace Revisal.BusinessLogicLayer.Contracts.Managers.InregistrariMEF { public static class Placeholder { } }
