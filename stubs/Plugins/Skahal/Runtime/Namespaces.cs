// Replacement for the maker's framework (written from its callers): namespaces the game only imports.
namespace Pelvefen.Localization { internal static class NamespaceHolder { } }
namespace Pelvefen.Common { internal static class NamespaceHolder { } }
namespace Pelvefen.UI { internal static class NamespaceHolder { } }
namespace Pelvefen.UnitTest { internal static class NamespaceHolder { } }
namespace Pelvefen.Infrastructure.Framework.Commons.Mobile { internal static class NamespaceHolder { } }
