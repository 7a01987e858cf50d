// Stand-in for the cross-promotion package (WelbeVel), which is not rebuilt: it records that the window was shown.
namespace WelbeVel.Common
{
    public static class Singleton<T> where T : new()
    {
        static readonly T instance = new T();

        public static T GetInstance() => instance;
    }
}

namespace WelbeVel.MoreGames
{
    public class MoreGamesManager
    {
        public bool shown;

        public void Show() => shown = true;
    }
}
