// Stand-in for the Apple sign-in plugin's CallbackArgs (no Apple device; SignInWithAppleEvent only names it).
namespace UnityEngine.SignInWithApple
{
    public struct CallbackArgs { }
}
