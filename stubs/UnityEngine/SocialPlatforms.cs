// Stand-in for the Unity engine: the UnityEngine.SocialPlatforms namespace (imported by scripts, nothing in it is used).
namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}
