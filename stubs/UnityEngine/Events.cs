// Stand-in for the Unity engine (UnityEngine.dll, UnityEngine.Events): UnityEvent and UnityEvent<T0> with their
// listeners.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	// The listeners are kept as target and method name, as Unity keeps the calls set in a scene, so that a copy of an
	// object (Instantiate) calls the methods of its own copies of the targets.
	[Serializable]
	public abstract class UnityEventBase
	{
		List<Object> targets = new List<Object>();
		List<string> methods = new List<string>();

		protected void AddCall(Delegate call)
		{
			targets.Add((Object)call.Target);
			methods.Add(call.Method.Name);
		}

		protected void Call(params object[] arguments)
		{
			for (int i = 0; i < targets.Count; i++)
			{
				targets[i].GetType().GetMethod(methods[i]).Invoke(targets[i], BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call)
		{
			AddCall(call);
		}

		public void Invoke()
		{
			Call();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call)
		{
			AddCall(call);
		}

		public void Invoke(T0 arg0)
		{
			Call(arg0);
		}
	}
}
