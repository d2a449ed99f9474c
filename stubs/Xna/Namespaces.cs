// Stands in for XNA Framework 3.1 (renders no pixels): the Audio, GamerServices and Media namespaces,
// which Samples only names in a using directive, exist and hold nothing.
namespace Microsoft.Xna.Framework.Audio
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Microsoft.Xna.Framework.GamerServices
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Microsoft.Xna.Framework.Media
{
    internal static class NamespacePlaceholder
    {
    }
}
