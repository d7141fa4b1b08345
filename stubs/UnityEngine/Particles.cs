// Stand-in for Unity's particle module: ParticleSystem keeps its play state, particle count and settings; nothing is simulated.
namespace UnityEngine
{
	// Play, Stop and Clear reach the systems below it too, as Unity's withChildren default does.
	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public float startSpeed = 5f;
		public float startSize = 1f;
		public bool isPlaying { get; private set; }
		public int particleCount { get; private set; }

		public void Play() { foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = true; }
		public void Stop() { foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = false; }
		public void Clear() { foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.particleCount = 0; }

		public bool IsAlive(bool withChildren)
		{
			if (!withChildren) return isPlaying || particleCount > 0;
			foreach (var p in GetComponentsInChildren<ParticleSystem>()) if (p.IsAlive(false)) return true;
			return false;
		}
	}

	public class ParticleSystemRenderer : Renderer { }
}
