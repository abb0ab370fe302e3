// Namespaces that the UI code imports but that declare nothing else.
namespace Draverix.Revisal.UI.OneTimeBinding { public static class Placeholder { } }
namespace Draverix.Revisal.UI.Resurse { public static class Placeholder { } }
namespace Draverix.Revisal.UI.Common.Layout.Cor { public static class Placeholder { } }
namespace Draverix.Revisal.UI.Common.Functionalitati { public static class Placeholder { } }
namespace Draverix.Revisal.UI.View { public static class Placeholder { } }
namespace Draverix.Revisal.UI.Import.ViewModels { public static class Placeholder { } }
namespace Draverix.Revisal.Business { public static class Placeholder { } }
