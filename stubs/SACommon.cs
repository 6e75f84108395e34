// Stand-in for the mobile-native plugin's common parts (SA.Common): one instance per type, and the
// result of a call.
namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new T();
                return _instance;
            }
        }
    }
}

namespace SA.Common.Models
{
    public class Result
    {
        public Result(bool succeeded)
        {
            IsSucceeded = succeeded;
        }

        public bool IsSucceeded { get; private set; }
    }
}

namespace SA.Common.Data
{
    // Only named in a using directive by the scripts.
    internal static class NamespaceMarker
    {
    }
}
