// Stand-in: the XNA and Awesomium namespaces that the game's files import but MonoGame lacks.
// They are empty; nothing from them is used.
namespace Microsoft.Xna.Framework.GamerServices { }
namespace Microsoft.Xna.Framework.Net { }
namespace Microsoft.Xna.Framework.Storage { }
namespace Awesomium.Core { }
namespace Awesomium.Xna { }
