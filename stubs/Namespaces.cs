// Empty namespaces that src/ names only in using-directives: the game's own PandaGame, Stores and
// CarControl, and DOTween's DG.Tweening (no DOTween type is used). No stand-in-only API.
namespace PandaGame
{
}

namespace Stores
{
}

namespace CarControl
{
}

namespace DG.Tweening
{
}
