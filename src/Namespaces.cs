// Namespaces that the files import and that hold no type here.
namespace Selvarix.Scripting.Native {}
namespace Uno.UX {}
namespace Uno.IO {}
namespace Uno.Collections {}
namespace Uno.Runtime.Implementation {}
