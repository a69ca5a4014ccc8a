// Namespaces named by using lines of the game's files; nothing in them is used.
namespace iBattleships.Ships {}
namespace iBattleships.Audio {}
namespace iBattleships.Versioning.Helpers {}
