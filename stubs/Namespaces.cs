// Namespaces that the scripts import but do not use; they only need to exist.
namespace Facebook { internal static class Placeholder { } }
namespace GooglePlayGames { internal static class Placeholder { } }
