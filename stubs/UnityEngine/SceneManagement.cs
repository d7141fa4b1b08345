// Stand-in for Unity's scene management (Unity is not rebuilt here): scenes are built by code the host registered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// A background job a coroutine can wait for; scene loads hold at 0.9 until allowSceneActivation.
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;

		internal void Complete()
		{
			progress = 1f;
			isDone = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal int handle;
		internal Scene(int handle) { this.handle = handle; }

		SceneManager.Data data { get { int h = handle; return SceneManager.loaded.Find(d => d.handle == h); } }
		public string name { get { return handle == SceneManager.DontDestroyHandle ? "DontDestroyOnLoad" : data?.name; } }
	}

	public static class SceneManager
	{
		internal class Data { public int handle; public string name; }
		class Registered { public string name; public int buildIndex; public Action build; }
		class Pending { public string name; public int index; public LoadSceneMode mode; public AsyncOperation op; }

		internal const int DontDestroyHandle = -1;
		internal static readonly List<Data> loaded = new List<Data>();
		static readonly List<Registered> registered = new List<Registered>();
		static readonly List<Pending> pending = new List<Pending>();
		static int activeHandle, buildingHandle, nextHandle;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		internal static int HandleForNewObjects { get { return buildingHandle != 0 ? buildingHandle : activeHandle; } }
		public static Scene GetActiveScene() { return new Scene(activeHandle); }
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { pending.Add(new Pending { name = sceneName, index = -1, mode = mode }); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { pending.Add(new Pending { index = sceneBuildIndex, mode = mode }); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			var p = new Pending { name = sceneName, index = -1, mode = mode, op = new AsyncOperation() };
			pending.Add(p);
			return p.op;
		}

		// At the start of a frame: plain loads apply; an async one advances a step a frame, holding at 0.9 until allowed.
		internal static void ProcessPending()
		{
			foreach (Pending p in pending.ToArray()) {
				if (p.op != null && (p.op.progress < 0.9f || !p.op.allowSceneActivation)) {
					// Progress here steps a fixed 0.3 a frame instead of following real loading:
					// 0.3, 0.6, then capped at 0.9, so an allowed load applies on the fourth pass.
					p.op.progress = Math.Min(0.9f, p.op.progress + 0.3f);
					continue;
				}
				pending.Remove(p);
				Load(p.name, p.index, p.mode);
				p.op?.Complete();
			}
		}

		internal static void Load(string name, int index, LoadSceneMode mode)
		{
			Registered reg = registered.Find(r => name != null ? r.name == name : r.buildIndex == index);
			if (mode == LoadSceneMode.Single) {
				foreach (GameObject go in PlayerLoop.gameObjects.ToArray())
					if (go.m_transform.m_parent == null && go.sceneHandle != DontDestroyHandle) PlayerLoop.DestroyNow(go);
				loaded.Clear();
			}
			// An unregistered name or index still yields a new empty scene here, while Unity
			// reports an error and loads nothing.
			var data = new Data { handle = ++nextHandle, name = reg != null ? reg.name : name ?? "" };
			loaded.Add(data);
			if (mode == LoadSceneMode.Single || activeHandle == 0) activeHandle = data.handle;
			if (reg != null) {
				buildingHandle = data.handle;
				PlayerLoop.deferAwake++;
				try { PlayerLoop.Guard(reg.build); }
				finally { PlayerLoop.deferAwake--; buildingHandle = 0; }
				PlayerLoop.FlushAwake();
			}
			if (sceneLoaded != null) PlayerLoop.Guard(() => sceneLoaded(new Scene(data.handle), mode));
		}

		internal static void Register(string name, int buildIndex, Action build)
		{
			registered.RemoveAll(r => r.name == name || r.buildIndex == buildIndex);
			registered.Add(new Registered { name = name, buildIndex = buildIndex, build = build });
		}
		internal static void Reset()
		{
			loaded.Clear(); registered.Clear(); pending.Clear();
			activeHandle = buildingHandle = 0;
			sceneLoaded = null;
		}
	}
}
