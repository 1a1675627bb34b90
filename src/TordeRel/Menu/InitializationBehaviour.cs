using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Base of behaviours that initialise themselves in steps. AwakeEx() is run from Awake like a coroutine: a step
/// that is an IEnumerable runs nested, any other step (null, WaitForSeconds …) is waited for as a coroutine's yield;
/// what needs no waiting runs at once within Awake. GetService finds the services the behaviour uses, WaitAll runs
/// several steps side by side.
/// The services are outside objects that do not report their changes, so once initialised the behaviour hears
/// OnServiceChanged every frame; HasChanged(service) tells whether that service (one it resolved) is still there
/// and so may have changed. By default a behaviour whose required service is gone disables itself.
/// </summary>
public class InitializationBehaviour : MonoBehaviour
{
	private readonly List<object> services = new List<object>();
	private bool isInitialized;

	protected void Awake()
	{
		IEnumerator initialization = Initialize();
		if (initialization.MoveNext())
		{
			StartCoroutine(Continue(initialization));
		}
	}

	private void Update()
	{
		if (isInitialized)
		{
			OnServiceChanged();
		}
	}

	/// <summary>The initialisation steps; derived behaviours add theirs after those of their base.</summary>
	protected virtual IEnumerable AwakeEx()
	{
		return new object[0];
	}

	/// <summary>Runs each frame after initialisation: disables the behaviour once a service it resolved is gone.</summary>
	protected virtual void OnServiceChanged()
	{
		foreach (object service in services)
		{
			if (!IsAlive(service))
			{
				enabled = false;
				return;
			}
		}
	}

	/// <summary>
	/// Runs all the given steps side by side, one step of each per frame (what they wait for lasts that frame),
	/// until every one has finished; what needs no waiting finishes at once.
	/// </summary>
	protected object WaitAll(params IEnumerable[] operations)
	{
		return RunAll(operations);
	}

	/// <summary>
	/// Finds the service: the component of type T on the object called name, or (without a name) the first one
	/// in the scene. A global service that does not exist yet is created on its own object, kept across scene
	/// loads. A missing service that is not optional is an error. The returned step waits until the service has
	/// finished its own initialisation.
	/// </summary>
	protected IEnumerable GetService<T>(ref T service, string name = null, bool optional = false, bool global = false)
		where T : class
	{
		service = FindService<T>(name);
		if (service == null && global && typeof(Component).IsAssignableFrom(typeof(T)))
		{
			GameObject serviceObject = new GameObject(name ?? typeof(T).Name);
			DontDestroyOnLoad(serviceObject);
			service = serviceObject.AddComponent(typeof(T)) as T;
		}

		if (service == null)
		{
			if (!optional)
			{
				Debug.LogError(this.name + ": InitializationBehaviour: service " + typeof(T).Name +
					(name == null ? "" : " '" + name + "'") + " not found");
			}
			return new object[0];
		}

		services.Add(service);
		return WaitUntilInitialized(service as InitializationBehaviour);
	}

	protected bool HasChanged<T>(T service) where T : class
	{
		return service != null && services.Contains(service) && IsAlive(service);
	}

	private static T FindService<T>(string name) where T : class
	{
		if (name == null)
		{
			return Object.FindObjectOfType(typeof(T)) as T;
		}

		GameObject serviceObject = GameObject.Find(name);
		if (serviceObject == null)
		{
			return null;
		}
		return serviceObject.transform.GetComponent(typeof(T)) as T;
	}

	private static bool IsAlive(object service)
	{
		if (service is Object)
		{
			return (Object)service;
		}
		return service != null;
	}

	private static IEnumerable WaitUntilInitialized(InitializationBehaviour service)
	{
		while (service != null && !service.isInitialized)
		{
			yield return null;
		}
	}

	private IEnumerator Initialize()
	{
		IEnumerator steps = Flatten(AwakeEx());
		while (steps.MoveNext())
		{
			yield return steps.Current;
		}
		isInitialized = true;
	}

	private static IEnumerator Continue(IEnumerator initialization)
	{
		do
		{
			yield return initialization.Current;
		}
		while (initialization.MoveNext());
	}

	/// <summary>The steps of a sequence with every nested IEnumerable step run in its place.</summary>
	private static IEnumerator Flatten(IEnumerable sequence)
	{
		Stack<IEnumerator> running = new Stack<IEnumerator>();
		running.Push(sequence.GetEnumerator());
		while (running.Count > 0)
		{
			IEnumerator current = running.Peek();
			if (!current.MoveNext())
			{
				running.Pop();
			}
			else if (current.Current is IEnumerable && !(current.Current is string))
			{
				running.Push(((IEnumerable)current.Current).GetEnumerator());
			}
			else
			{
				yield return current.Current;
			}
		}
	}

	private static IEnumerable RunAll(IEnumerable[] operations)
	{
		List<IEnumerator> running = new List<IEnumerator>();
		foreach (IEnumerable operation in operations)
		{
			running.Add(Flatten(operation));
		}

		while (true)
		{
			running.RemoveAll(operation => !operation.MoveNext());
			if (running.Count == 0)
			{
				yield break;
			}
			yield return null;
		}
	}
}
