// Stand-in for the Unity engine (UnityEngine.dll): the host's part of the engine (frame loop, scenes, input)
// and the engine's internal bookkeeping of objects, lifecycle messages and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal const float DeltaTime = 1f / 60f;

		public static bool IsQuitRequested { get { return Engine.quitRequested; } }
		public static List<string> OpenedUrls { get; } = new List<string>();
		public static List<string> Log { get; } = new List<string>();

		// The texts of the GUI controls drawn by the last frame's OnGUI
		public static List<string> DrawnGuiTexts { get { return GUI.drawnTexts; } }

		public static void Reset(string persistentDataPath)
		{
			Engine.Reset();
			OpenedUrls.Clear();
			Log.Clear();
			Application.SetPersistentDataPath(persistentDataPath);
			PlayerPrefs.Load();
		}

		public static void Compose(Action build)
		{
			Engine.Compose(build);
		}

		public static void RegisterScene(string name, Action compose)
		{
			Engine.RegisterScene(name, compose);
		}

		public static GameObject CreatePrefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.isPrefabAsset = true;
			return prefab;
		}

		public static void RunFrame()
		{
			Engine.RunFrame();
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				Engine.RunFrame();
			}
		}

		public static void RunFor(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / DeltaTime - 1e-4);
			RunFrames(Math.Max(frames, 0));
		}

		public static void Click(GameObject go)
		{
			Engine.SendToObject(go, "OnMouseDown");
			Engine.SendToObject(go, "OnMouseUp");
			Engine.SendToObject(go, "OnMouseUpAsButton");
		}

		public static void Hover(GameObject go)
		{
			Engine.SendToObject(go, "OnMouseEnter");
		}

		public static void Unhover(GameObject go)
		{
			Engine.SendToObject(go, "OnMouseExit");
		}

		public static void Pause(bool paused)
		{
			Engine.SendToAll("OnApplicationPause", paused);
		}

		public static void QueueGuiClick(string label)
		{
			GUI.queuedClicks.Add(label);
		}

		// Types text into the next GUI text field drawn
		public static void QueueGuiTyping(string text)
		{
			GUI.typedText += text;
		}

		public static void SetScreen(int width, int height, float dpi)
		{
			Screen.Set(width, height, dpi);
		}
	}

	internal enum FramePhase
	{
		Idle,
		SceneLoad,
		FixedUpdate,
		Start,
		Update,
		Coroutines,
		LateUpdate,
		OnGUI,
		EndOfFrame,
		Cleanup
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<MonoBehaviour> composed = new List<MonoBehaviour>();
		static int composeDepth;

		internal static bool inFrame;
		internal static FramePhase phase;
		internal static double time;
		internal static float deltaTime;
		internal static int frameCount;
		internal static bool quitRequested;
		static bool quitSent;

		static readonly Dictionary<string, Action> composers = new Dictionary<string, Action>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static Scene activeScene = new Scene("", -1);

		internal static void Reset()
		{
			if (inFrame)
			{
				throw new InvalidOperationException("EngineHost.Reset cannot be called during a frame.");
			}
			composeDepth = 0;
			composed.Clear();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && (object)go.transform.parent == null)
				{
					DestroyNow(go);
				}
			}
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			CoroutineScheduler.Clear();
			composers.Clear();
			sceneNames.Clear();
			pendingLoads.Clear();
			activeScene = new Scene("", -1);
			GUI.Reset();
			Shader.ResetKeywords();
			RenderTexture.active = null;
			quitRequested = false;
			quitSent = false;
			time = 0;
			deltaTime = 0f;
			frameCount = 0;
			phase = FramePhase.Idle;
			Screen.Reset();
			Application.targetFrameRate = -1;
			QualitySettings.Reset();
		}

		internal static void RegisterObject(GameObject go)
		{
			objects.Add(go);
		}

		internal static List<GameObject> LiveObjects()
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in objects)
			{
				if (go.IsLive)
				{
					result.Add(go);
				}
			}
			return result;
		}

		internal static List<Object> FindObjects(Type type, bool firstOnly)
		{
			List<Object> result = new List<Object>();
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					result.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
					{
						result.Add(c);
						if (firstOnly)
						{
							return result;
						}
					}
				}
				if (firstOnly && result.Count > 0)
				{
					return result;
				}
			}
			return result;
		}

		// ---- components and lifecycle ----

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (go.destroyed)
			{
				Debug.LogError("AddComponent on a destroyed GameObject.");
				return null;
			}
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				Debug.LogError("AddComponent asking for invalid type " + type);
				return null;
			}
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (require.m_Type0 != null && go.GetComponent(require.m_Type0) == null)
				{
					AddComponent(go, require.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(go);
			MonoBehaviour behaviour = c as MonoBehaviour;
			if ((object)behaviour != null)
			{
				SerializerDefaults.Apply(behaviour, type, new HashSet<Type>());
			}
			go.components.Add(c);
			if ((object)behaviour != null)
			{
				behaviours.Add(behaviour);
				if (composeDepth > 0 && !go.IsPrefabAsset)
				{
					behaviour.deferred = true;
					composed.Add(behaviour);
				}
				else
				{
					UpdateState(behaviour);
				}
			}
			return c;
		}

		internal static void Compose(Action build)
		{
			composeDepth++;
			try
			{
				build();
			}
			finally
			{
				composeDepth--;
				if (composeDepth == 0)
				{
					MonoBehaviour[] pending = composed.ToArray();
					composed.Clear();
					foreach (MonoBehaviour behaviour in pending)
					{
						behaviour.deferred = false;
					}
					foreach (MonoBehaviour behaviour in pending)
					{
						UpdateState(behaviour);
					}
				}
			}
		}

		// Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
		internal static void UpdateState(MonoBehaviour behaviour)
		{
			GameObject go = behaviour.gameObject;
			if (behaviour.destroyed || behaviour.deferred || (object)go == null || go.destroyed || go.dying)
			{
				return;
			}
			if (!behaviour.awoken && go.activeInHierarchy)
			{
				behaviour.awoken = true;
				Messages.Send(behaviour, "Awake");
				if (behaviour.destroyed || go.dying)
				{
					return;
				}
			}
			bool shouldEnable = behaviour.awoken && behaviour.enabledFlag && go.activeInHierarchy;
			if (shouldEnable && !behaviour.onEnabled)
			{
				behaviour.onEnabled = true;
				Messages.Send(behaviour, "OnEnable");
			}
			else if (!shouldEnable && behaviour.onEnabled)
			{
				behaviour.onEnabled = false;
				Messages.Send(behaviour, "OnDisable");
			}
			if (!go.activeInHierarchy)
			{
				CoroutineScheduler.StopAll(behaviour);
			}
		}

		static void CollectHierarchy(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.children.ToArray())
			{
				CollectHierarchy(child.gameObject, into);
			}
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			CollectHierarchy(go, all);
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour behaviour)
					{
						UpdateState(behaviour);
					}
				}
			}
		}

		// ---- destruction ----

		internal static void QueueDestroy(Object obj)
		{
			if (!destroyQueue.Contains(obj))
			{
				destroyQueue.Add(obj);
			}
		}

		static void ProcessDestroyQueue()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object obj in batch)
				{
					if (!obj.destroyed)
					{
						DestroyNow(obj);
					}
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				DestroyGameObject(go);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (obj is Component component)
			{
				DestroyComponent(component);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.dying)
			{
				return;
			}
			List<GameObject> all = new List<GameObject>();
			CollectHierarchy(go, all);
			List<MonoBehaviour> dying = new List<MonoBehaviour>();
			foreach (GameObject g in all)
			{
				g.dying = true;
				foreach (Component c in g.components)
				{
					if (c is MonoBehaviour behaviour && !behaviour.destroyed)
					{
						dying.Add(behaviour);
					}
				}
			}
			foreach (MonoBehaviour behaviour in dying)
			{
				if (behaviour.onEnabled)
				{
					behaviour.onEnabled = false;
					Messages.Send(behaviour, "OnDisable");
				}
			}
			foreach (MonoBehaviour behaviour in dying)
			{
				CoroutineScheduler.StopAll(behaviour);
				if (behaviour.awoken)
				{
					Messages.Send(behaviour, "OnDestroy");
				}
			}
			Transform parent = go.transform.parentTransform;
			if ((object)parent != null)
			{
				parent.children.Remove(go.transform);
			}
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour behaviour)
					{
						behaviours.Remove(behaviour);
					}
				}
				g.destroyed = true;
				objects.Remove(g);
			}
		}

		static void DestroyComponent(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				if (behaviour.onEnabled)
				{
					behaviour.onEnabled = false;
					Messages.Send(behaviour, "OnDisable");
				}
				CoroutineScheduler.StopAll(behaviour);
				if (behaviour.awoken)
				{
					Messages.Send(behaviour, "OnDestroy");
				}
				behaviours.Remove(behaviour);
			}
			if ((object)component.gameObject != null)
			{
				component.gameObject.components.Remove(component);
			}
			component.destroyed = true;
		}

		// ---- cloning ----

		internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if ((object)original == null || original.destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			Component sourceComponent = original as Component;
			if ((object)sourceComponent != null)
			{
				source = sourceComponent.gameObject;
			}
			if ((object)source == null)
			{
				Object copy = original.ShallowClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject clone = CloneStructure(source, null, map, pairs);
			foreach (KeyValuePair<Component, Component> pair in pairs)
			{
				CopyFields(pair.Key, pair.Value, map);
				if (pair.Key is Behaviour sourceBehaviour)
				{
					((Behaviour)pair.Value).enabledFlag = sourceBehaviour.enabledFlag;
				}
			}
			clone.name = source.name + "(Clone)";
			if (place)
			{
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			}
			else
			{
				clone.transform.position = source.transform.position;
				clone.transform.rotation = source.transform.rotation;
			}
			List<MonoBehaviour> created = new List<MonoBehaviour>();
			foreach (KeyValuePair<Component, Component> pair in pairs)
			{
				if (pair.Value is ParticleSystem particles)
				{
					particles.Play();
				}
				if (pair.Value is MonoBehaviour behaviour)
				{
					created.Add(behaviour);
				}
			}
			if (composeDepth > 0)
			{
				composed.AddRange(created);
			}
			else
			{
				foreach (MonoBehaviour behaviour in created)
				{
					behaviour.deferred = false;
				}
				RefreshHierarchy(clone);
			}
			return (object)sourceComponent != null ? (Object)map[sourceComponent] : clone;
		}

		static GameObject CloneStructure(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelfFlag = source.activeSelfFlag;
			Transform t = go.transform;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			if ((object)parent != null)
			{
				t.parentTransform = parent;
				parent.children.Add(t);
			}
			map[source] = go;
			map[source.transform] = t;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(go);
				go.components.Add(copy);
				if (copy is MonoBehaviour behaviour)
				{
					behaviour.deferred = true;
					behaviours.Add(behaviour);
				}
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in source.transform.children)
			{
				CloneStructure(child.gameObject, t, map, pairs);
			}
			return go;
		}

		static bool IsEngineBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
		}

		static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			for (Type t = source.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value;
					if (TryCloneValue(f.GetValue(source), map, out value))
					{
						f.SetValue(target, value);
					}
				}
			}
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
				&& !(t.Namespace ?? "").StartsWith("System", StringComparison.Ordinal);
		}

		// Copies a field value as Unity's serializer does; values Unity does not serialize are left to the clone's constructor.
		static bool TryCloneValue(object value, Dictionary<object, object> map, out object result)
		{
			result = value;
			if (value == null || value is string)
			{
				return true;
			}
			if (value is Object unityObject)
			{
				object mapped;
				if (map.TryGetValue(unityObject, out mapped))
				{
					result = mapped;
				}
				return true;
			}
			Type type = value.GetType();
			if (type.IsValueType)
			{
				return true;
			}
			object known;
			if (map.TryGetValue(value, out known))
			{
				result = known;
				return true;
			}
			if (value is Array array)
			{
				if (array.Rank != 1)
				{
					result = array.Clone();
					return true;
				}
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++)
				{
					object element;
					TryCloneValue(array.GetValue(i), map, out element);
					copy.SetValue(element, i);
				}
				result = copy;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				map[value] = list;
				foreach (object item in (IList)value)
				{
					object element;
					TryCloneValue(item, map, out element);
					list.Add(element);
				}
				result = list;
				return true;
			}
			if (IsSerializableClass(type))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				map[value] = copy;
				CopyFields(value, copy, map);
				result = copy;
				return true;
			}
			return false;
		}

		// ---- messages to many ----

		internal static void SendToObject(GameObject go, string message)
		{
			if ((object)go == null || go.destroyed)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour behaviour && behaviour.onEnabled)
				{
					Messages.Send(behaviour, message);
				}
			}
		}

		internal static void SendToAll(string message, object argument = null, bool asCoroutine = false)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.destroyed && behaviour.onEnabled)
				{
					Messages.Send(behaviour, message, argument, asCoroutine);
				}
			}
		}

		static void SendToStarted(string message)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.destroyed && behaviour.onEnabled && behaviour.started)
				{
					Messages.Send(behaviour, message);
				}
			}
		}

		static void StartPass()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour behaviour in behaviours.ToArray())
				{
					if (!behaviour.destroyed && behaviour.onEnabled && !behaviour.started)
					{
						behaviour.started = true;
						any = true;
						Messages.Send(behaviour, "Start", null, true);
					}
				}
			}
		}

		// ---- scenes ----

		internal static int SceneIndex(string name)
		{
			int index = sceneNames.IndexOf(name);
			if (index < 0)
			{
				sceneNames.Add(name);
				index = sceneNames.Count - 1;
			}
			return index;
		}

		internal static void RegisterScene(string name, Action compose)
		{
			SceneIndex(name);
			composers[name] = compose;
		}

		internal static void RequestSceneLoad(string name, AsyncOperation operation)
		{
			pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, operation));
		}

		static void ProcessSceneLoads()
		{
			while (pendingLoads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> load = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				LoadSceneNow(load.Key);
				if (load.Value != null)
				{
					load.Value.isDone = true;
				}
			}
		}

		static void LoadSceneNow(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && !go.dying && (object)go.transform.parent == null && !go.isPrefabAsset && !go.dontDestroyOnLoad)
				{
					DestroyNow(go);
				}
			}
			activeScene = new Scene(name, SceneIndex(name));
			Action compose;
			if (composers.TryGetValue(name, out compose) && compose != null)
			{
				Compose(compose);
			}
			SendToAll("OnLevelWasLoaded", activeScene.buildIndex, true);
		}

		// ---- the frame ----

		internal static void RequestQuit()
		{
			quitRequested = true;
			if (!inFrame)
			{
				Quit();
			}
		}

		static void Quit()
		{
			if (quitSent)
			{
				return;
			}
			quitSent = true;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.destroyed && behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					Messages.Send(behaviour, "OnApplicationQuit");
				}
			}
			PlayerPrefs.Save();
		}

		internal static void RunFrame()
		{
			if (inFrame)
			{
				throw new InvalidOperationException("RunFrame cannot be called during a frame.");
			}
			inFrame = true;
			try
			{
				phase = FramePhase.SceneLoad;
				ProcessSceneLoads();
				frameCount++;
				deltaTime = EngineHost.DeltaTime;
				time += deltaTime;
				phase = FramePhase.FixedUpdate;
				CoroutineScheduler.RunPass(FramePhase.FixedUpdate);
				phase = FramePhase.Start;
				StartPass();
				phase = FramePhase.Update;
				SendToStarted("Update");
				phase = FramePhase.Coroutines;
				CoroutineScheduler.RunPass(FramePhase.Coroutines);
				phase = FramePhase.LateUpdate;
				SendToStarted("LateUpdate");
				phase = FramePhase.OnGUI;
				GUI.BeginFrame();
				SendToStarted("OnGUI");
				phase = FramePhase.EndOfFrame;
				CoroutineScheduler.RunPass(FramePhase.EndOfFrame);
				phase = FramePhase.Cleanup;
				ProcessSceneLoads();
				ProcessDestroyQueue();
				if (quitRequested)
				{
					Quit();
				}
			}
			finally
			{
				inFrame = false;
				phase = FramePhase.Idle;
			}
		}
	}

	internal static class SerializerDefaults
	{
		// Unity's serializer gives serialized fields values: "" for strings, empty arrays and lists,
		// new instances of [Serializable] classes.
		internal static void Apply(object target, Type type, HashSet<Type> visiting)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
					{
						continue;
					}
					if (f.GetValue(target) != null)
					{
						continue;
					}
					Type ft = f.FieldType;
					if (ft == typeof(string))
					{
						f.SetValue(target, "");
					}
					else if (ft.IsArray && ft.GetArrayRank() == 1)
					{
						f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
					{
						f.SetValue(target, Activator.CreateInstance(ft));
					}
					else if (ft.IsClass && !ft.IsAbstract && !ft.IsGenericTypeDefinition && ft.IsDefined(typeof(SerializableAttribute), false)
						&& !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
						&& ft.Assembly != typeof(object).Assembly && visiting.Add(ft))
					{
						object instance = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
							? Activator.CreateInstance(ft, true)
							: RuntimeHelpers.GetUninitializedObject(ft);
						Apply(instance, ft, visiting);
						visiting.Remove(ft);
						f.SetValue(target, instance);
					}
				}
			}
		}
	}
}
