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
		public int priority;
		public event Action<AsyncOperation> completed;

		internal void Complete()
		{
			progress = 1f;
			isDone = true;
			if (completed != null) PlayerLoop.Guard(() => completed(this));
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
		public int buildIndex { get { return data != null ? data.buildIndex : -1; } }
		public bool isLoaded { get { return data != null; } }
		public bool IsValid() { return data != null; }
		public int rootCount { get { return GetRootGameObjects().Length; } }
		public GameObject[] GetRootGameObjects()
		{
			int h = handle;
			return PlayerLoop.gameObjects.FindAll(go => !go.destroyed && go.m_transform.m_parent == null && go.sceneHandle == h).ToArray();
		}
		public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
		public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
		public override bool Equals(object o) { return o is Scene s && s.handle == handle; }
		public override int GetHashCode() { return handle; }
	}

	public static class SceneManager
	{
		internal class Data { public int handle, buildIndex; public string name; }
		class Registered { public string name; public int buildIndex; public Action build; }
		class Pending { public string name; public int index; public LoadSceneMode mode; public AsyncOperation op; public bool unload; }

		internal const int DontDestroyHandle = -1;
		internal static readonly List<Data> loaded = new List<Data>();
		static readonly List<Registered> registered = new List<Registered>();
		static readonly List<Pending> pending = new List<Pending>();
		static int activeHandle, buildingHandle, nextHandle;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;

		internal static int HandleForNewObjects { get { return buildingHandle != 0 ? buildingHandle : activeHandle; } }
		internal static Scene SceneOf(int handle) { return new Scene(handle); }
		public static int sceneCount { get { return loaded.Count; } }
		public static Scene GetActiveScene() { return new Scene(activeHandle); }
		public static Scene GetSceneAt(int index) { return new Scene(loaded[index].handle); }
		public static Scene GetSceneByName(string name)
		{
			Data d = loaded.Find(x => x.name == name);
			return new Scene(d != null ? d.handle : 0);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { pending.Add(new Pending { name = sceneName, index = -1, mode = mode }); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { pending.Add(new Pending { index = sceneBuildIndex, mode = mode }); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { return Queue(new Pending { name = sceneName, index = -1, mode = mode }); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { return Queue(new Pending { index = sceneBuildIndex, mode = mode }); }
		public static AsyncOperation UnloadSceneAsync(string sceneName) { return Queue(new Pending { name = sceneName, index = -1, unload = true }); }
		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return Queue(new Pending { index = sceneBuildIndex, unload = true }); }
		public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadSceneAsync(scene.name); }
		static AsyncOperation Queue(Pending p)
		{
			p.op = new AsyncOperation();
			pending.Add(p);
			return p.op;
		}

		// At the start of a frame: plain loads apply; an async one advances a step a frame, holding at 0.9 until allowed.
		internal static void ProcessPending()
		{
			foreach (Pending p in pending.ToArray()) {
				if (p.op != null && !p.unload && (p.op.progress < 0.9f || !p.op.allowSceneActivation)) {
					p.op.progress = Math.Min(0.9f, p.op.progress + 0.3f);
					continue;
				}
				pending.Remove(p);
				if (p.unload) Unload(loaded.Find(d => p.name != null ? d.name == p.name : d.buildIndex == p.index));
				else Load(p.name, p.index, p.mode);
				p.op?.Complete();
			}
		}

		internal static void Load(string name, int index, LoadSceneMode mode)
		{
			Registered reg = registered.Find(r => name != null ? r.name == name : r.buildIndex == index);
			if (mode == LoadSceneMode.Single) {
				foreach (GameObject go in PlayerLoop.gameObjects.ToArray())
					if (go.m_transform.m_parent == null && go.sceneHandle != DontDestroyHandle) PlayerLoop.DestroyNow(go);
				foreach (Data d in loaded.ToArray()) Unload(d);
				Time.m_levelStart = Time.m_time;
			}
			var data = new Data { handle = ++nextHandle, name = reg != null ? reg.name : name ?? "", buildIndex = reg != null ? reg.buildIndex : index };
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

		static void Unload(Data d)
		{
			if (d == null) return;
			foreach (GameObject go in new Scene(d.handle).GetRootGameObjects()) PlayerLoop.DestroyNow(go);
			if (sceneUnloaded != null) PlayerLoop.Guard(() => sceneUnloaded(new Scene(d.handle)));
			loaded.Remove(d);
			if (activeHandle == d.handle) activeHandle = loaded.Count > 0 ? loaded[0].handle : 0;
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
			sceneLoaded = null; sceneUnloaded = null;
		}
	}
}
