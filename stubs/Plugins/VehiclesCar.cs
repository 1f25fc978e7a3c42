// Stand-in for Unity Standard Assets' vehicle scripts: only the namespace is used, so one empty type keeps it in existence.
namespace UnityStandardAssets.Vehicles.Car
{
	internal static class VehiclesCarNamespace
	{
	}
}
