// Stand-in for the Unity engine (UnityEngine.dll): yield instructions, coroutines and their scheduling.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForFixedUpdate
	{
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool finished;
		internal WaitKind kind;
		internal int frame;
		internal double until;
		internal Coroutine child;
		internal AsyncOperation operation;
		internal readonly List<Coroutine> waiters = new List<Coroutine>();

		internal Coroutine()
		{
		}
	}

	internal enum WaitKind
	{
		NextFrame,
		Seconds,
		EndOfFrame,
		FixedUpdate,
		Nested,
		Async
	}

	internal static class CoroutineScheduler
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static void Clear()
		{
			running.Clear();
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
			{
				return null;
			}
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			running.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(Coroutine c)
		{
			if (c != null && !c.finished)
			{
				c.finished = true;
				running.Remove(c);
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (ReferenceEquals(c.owner, owner))
				{
					Stop(c);
				}
			}
		}

		static void Step(Coroutine c)
		{
			while (!c.finished)
			{
				bool moved;
				try
				{
					moved = c.routine.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					moved = false;
				}
				if (c.finished)
				{
					return;
				}
				if (!moved)
				{
					Finish(c);
					return;
				}
				if (!Wait(c, c.routine.Current))
				{
					return;
				}
			}
		}

		static void Finish(Coroutine c)
		{
			c.finished = true;
			running.Remove(c);
			foreach (Coroutine waiter in c.waiters.ToArray())
			{
				if (!waiter.finished && waiter.kind == WaitKind.Nested && ReferenceEquals(waiter.child, c))
				{
					waiter.child = null;
					Step(waiter);
				}
			}
			c.waiters.Clear();
		}

		// Sets up the wait; answers true when the coroutine may go on at once.
		static bool Wait(Coroutine c, object instruction)
		{
			int next = Engine.frameCount + 1;
			c.frame = next;
			c.child = null;
			c.operation = null;
			if (instruction is WaitForSeconds seconds)
			{
				c.kind = WaitKind.Seconds;
				c.until = Engine.time + seconds.seconds;
			}
			else if (instruction is WaitForEndOfFrame)
			{
				c.kind = WaitKind.EndOfFrame;
				c.frame = Engine.inFrame && Engine.phase < FramePhase.EndOfFrame ? Engine.frameCount : next;
			}
			else if (instruction is WaitForFixedUpdate)
			{
				c.kind = WaitKind.FixedUpdate;
			}
			else if (instruction is AsyncOperation operation)
			{
				c.kind = WaitKind.Async;
				c.operation = operation;
			}
			else if (instruction is IEnumerator nested)
			{
				return WaitFor(c, Start(c.owner, nested));
			}
			else if (instruction is Coroutine other)
			{
				return WaitFor(c, other);
			}
			else
			{
				c.kind = WaitKind.NextFrame;
			}
			return false;
		}

		static bool WaitFor(Coroutine c, Coroutine other)
		{
			if (other == null)
			{
				c.kind = WaitKind.NextFrame;
				return false;
			}
			if (other.finished)
			{
				return true;
			}
			c.kind = WaitKind.Nested;
			c.child = other;
			other.waiters.Add(c);
			return false;
		}

		static bool Ready(Coroutine c, FramePhase phase)
		{
			switch (c.kind)
			{
				case WaitKind.FixedUpdate:
					return phase == FramePhase.FixedUpdate && Engine.frameCount >= c.frame;
				case WaitKind.EndOfFrame:
					return phase == FramePhase.EndOfFrame && Engine.frameCount >= c.frame;
				case WaitKind.NextFrame:
					return phase == FramePhase.Coroutines && Engine.frameCount >= c.frame;
				case WaitKind.Seconds:
					return phase == FramePhase.Coroutines && Engine.frameCount >= c.frame && Engine.time >= c.until - 1e-6;
				case WaitKind.Async:
					return phase == FramePhase.Coroutines && Engine.frameCount >= c.frame && c.operation.isDone;
				case WaitKind.Nested:
					return phase == FramePhase.Coroutines && (c.child == null || c.child.finished);
				default:
					return false;
			}
		}

		internal static void RunPass(FramePhase phase)
		{
			foreach (Coroutine c in running.ToArray())
			{
				if (c.finished)
				{
					continue;
				}
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					Stop(c);
					continue;
				}
				if (Ready(c, phase))
				{
					Step(c);
				}
			}
		}
	}
}
