// Stand-in for the Unity engine (UnityEngine.dll): MonoBehaviour and the message dispatch by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool onEnabled;
		internal bool started;
		internal bool deferred;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return CoroutineScheduler.Start(this, routine);
		}

		public void StopAllCoroutines()
		{
			CoroutineScheduler.StopAll(this);
		}

		public void StopCoroutine(Coroutine routine)
		{
			CoroutineScheduler.Stop(routine);
		}
	}

	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			MethodInfo found;
			if (cache.TryGetValue((type, name), out found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
				if (found != null)
				{
					break;
				}
			}
			cache[(type, name)] = found;
			return found;
		}

		// Calls the message; a returned IEnumerator is started as a coroutine when asCoroutine is set.
		internal static void Send(MonoBehaviour behaviour, string name, object argument = null, bool asCoroutine = false)
		{
			if (behaviour.destroyed)
			{
				return;
			}
			MethodInfo method = Find(behaviour.GetType(), name);
			if (method == null)
			{
				return;
			}
			int parameterCount = method.GetParameters().Length;
			if (parameterCount == 1 && argument == null)
			{
				return;
			}
			object[] args = parameterCount == 1 ? new object[] { argument } : null;
			object result;
			try
			{
				result = method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return;
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
				return;
			}
			if (asCoroutine && result is IEnumerator routine)
			{
				behaviour.StartCoroutine(routine);
			}
		}
	}
}
