// Namespaces the game's files name in `using` lines but that no file of the first commit declares (mygame,
// Assets.Script.Common); they hold nothing.
namespace mygame
{
}

namespace Assets.Script.Common
{
}
