// Stand-in for Voxel Busters' Native Plugins: only the namespace is used, so one empty type keeps it in existence.
namespace VoxelBusters.NativePlugins
{
	internal static class NativePluginsNamespace
	{
	}
}
