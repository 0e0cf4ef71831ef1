// Stand-in for Unity's Game Center (UnityEngine.SocialPlatforms.GameCenter): winconditions imports the
// namespace and calls nothing in it, so it holds one empty type that makes the namespace exist.
namespace UnityEngine.SocialPlatforms.GameCenter {

    public class GameCenterPlatform {
    }
}
