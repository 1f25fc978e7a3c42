// Stand-in for Voxel Busters' Native Plugins (Internal): only the namespace is used, so one empty type keeps it in existence.
namespace VoxelBusters.NativePlugins.Internal
{
	internal static class NativePluginsInternalNamespace
	{
	}
}
