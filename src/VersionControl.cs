// Block.cs imports GameFlow.VersionControl and uses nothing from it: the upgrade of old data lives
// in GameFlow itself (Block._Upgrade, Upgrader, LegacyContainer), so the namespace only has to exist.
namespace GameFlow.VersionControl
{
}
