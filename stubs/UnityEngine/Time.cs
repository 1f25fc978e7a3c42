// Stand-in for Unity's engine: Time, advanced by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;        // scaled game time, kept in double so waits end on the right frame
		static double levelStart;
		static float scale = 1f;

		public static float time { get { return (float)now; } }

		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }

		public static float deltaTime { get; private set; }

		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		internal static void Advance(float frameTime)
		{
			frameCount++;
			deltaTime = frameTime * scale;
			now += (double)frameTime * scale;
		}

		internal static void LevelLoaded()
		{
			levelStart = now;
		}

		internal static void Reset()
		{
			now = 0;
			levelStart = 0;
			scale = 1f;
			deltaTime = 0f;
			frameCount = 0;
		}
	}
}
