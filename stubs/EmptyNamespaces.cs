// Stand-in for the outside namespaces the game's files import but take nothing from (C# needs a type for a namespace to exist).
namespace SuperScrollView { internal class Placeholder { } }
namespace RedDotNetwork { internal class Placeholder { } }
namespace Telnefen.Core.Base { internal class Placeholder { } }
namespace Telnefen.Core.Asset { internal class Placeholder { } }
namespace UnityEngine.Networking { internal class Placeholder { } }
namespace UnityEngine.Serialization { internal class Placeholder { } }
namespace UnityEngine.Scripting { internal class Placeholder { } }
