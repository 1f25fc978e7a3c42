// Stand-in for Unity's engine: AudioSource, AudioClip, AudioListener. Nothing is heard; values are held.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float spatialBlend;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}
