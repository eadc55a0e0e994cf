// Stand-in for the Facebook SDK (Facebook.Unity): MenuManager only names the namespace and calls
// nothing in it. A namespace exists in a built library only through a type it holds, hence the
// empty internal one.
namespace Facebook.Unity
{
    internal static class Namespace
    {
    }
}
