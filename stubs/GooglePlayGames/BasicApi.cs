// Stand-ins for plug-in types that src/'s plug-in files name and nothing calls: empty.
namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
    public class TurnBasedMatch { }
}
