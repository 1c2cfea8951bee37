// Stand-in for UnityEngine.SceneManagement and UnityEngine.Assertions (engine not available here): src/ only imports these namespaces.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
