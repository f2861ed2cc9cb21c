// Stand-in: the outside kits that some scripts import but take no type from (an anti-cheat kit,
// a REST kit and the maker's data libraries). An empty declaration of each lets the using lines stand.
namespace CodeStage.AntiCheat.ObscuredTypes { }
namespace P31RestKit { }
namespace SOLROFEN_ACTION_PAIR { }
namespace SOLROFEN_DATA_CONTAINER { }
