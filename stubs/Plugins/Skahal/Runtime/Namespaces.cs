// Replacement for the maker's framework (written from its callers): namespaces the game only imports.
namespace Skahal.Localization { internal static class NamespaceHolder { } }
namespace Skahal.Common { internal static class NamespaceHolder { } }
namespace Skahal.UI { internal static class NamespaceHolder { } }
namespace Skahal.UnitTest { internal static class NamespaceHolder { } }
namespace Skahal.Infrastructure.Framework.Commons.Mobile { internal static class NamespaceHolder { } }
