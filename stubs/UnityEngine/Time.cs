// Stand-in for UnityEngine.Time (Unity is not rebuilt here): every clock is advanced by PlayerLoop.Step, never by the wall clock.
namespace UnityEngine
{
	public static class Time
	{
		internal static float m_time, m_deltaTime, m_fixedTime, m_smoothDeltaTime, m_realtime;
		internal static int m_frameCount;
		internal static bool inFixedStep;
		static float m_timeScale = 1f;

		public static float time { get { return inFixedStep ? m_fixedTime : m_time; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : m_deltaTime; } }
		public static float smoothDeltaTime { get { return m_smoothDeltaTime; } }
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup { get { return m_realtime; } }
		public static int frameCount { get { return m_frameCount; } }
		public static float timeScale
		{
			get { return m_timeScale; }
			set { m_timeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt)
		{
			m_realtime += dt;
			// No cap here; Unity keeps deltaTime at most maximumDeltaTime, a third of a second by
			// default.
			m_deltaTime = dt * m_timeScale;
			m_time += m_deltaTime;
			m_smoothDeltaTime = m_frameCount == 0 ? m_deltaTime : m_smoothDeltaTime * 0.8f + m_deltaTime * 0.2f;
			m_frameCount++;
		}
		internal static void Reset()
		{
			m_time = m_deltaTime = m_fixedTime = m_smoothDeltaTime = m_realtime = 0f;
			m_frameCount = 0;
			inFixedStep = false;
			m_timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}
}
