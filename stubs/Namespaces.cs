// Stand-ins for two outside libraries, a tweening one (DG.Tweening) and an animation one
// (DragonBones): the game's files name their namespaces and call nothing in them.
namespace DG.Tweening
{
}

namespace DragonBones
{
}
