// Stand-in for the engine's Coroutine: runs an IEnumerator step by step, waiting on what it yields (null, WaitForSeconds, WaitForEndOfFrame, another Coroutine or IEnumerator, an AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame, Routine, Operation }

		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

		internal bool finished;
		internal Wait wait;
		internal int yieldFrame;
		internal float resumeTime;
		internal Coroutine waitRoutine;
		internal AsyncOperation waitOperation;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		/// Whether what the coroutine waits on is over (the end of frame is handled apart).
		internal bool IsReady(int frame)
		{
			switch (wait)
			{
				case Wait.NextFrame:
					return frame > yieldFrame;
				case Wait.Seconds:
					return frame > yieldFrame && Time.time >= resumeTime;
				case Wait.Routine:
					return waitRoutine.finished;
				case Wait.Operation:
					return waitOperation.isDone;
				default:
					return false;
			}
		}

		/// Runs the coroutine until it yields something to wait on, or ends.
		internal void Step()
		{
			while (!finished)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish();
					return;
				}
				if (finished)
				{
					return;
				}
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0)
					{
						Finish();
						return;
					}
					continue;
				}
				object current = top.Current;
				yieldFrame = EngineHost.frameCount;
				if (current is IEnumerator)
				{
					stack.Push((IEnumerator)current);
					continue;
				}
				if (current is Coroutine)
				{
					waitRoutine = (Coroutine)current;
					if (waitRoutine.finished)
					{
						continue;
					}
					wait = Wait.Routine;
				}
				else if (current is WaitForSeconds)
				{
					wait = Wait.Seconds;
					resumeTime = Time.time + ((WaitForSeconds)current).seconds;
				}
				else if (current is WaitForEndOfFrame)
				{
					wait = Wait.EndOfFrame;
				}
				else if (current is AsyncOperation)
				{
					wait = Wait.Operation;
					waitOperation = (AsyncOperation)current;
				}
				else
				{
					wait = Wait.NextFrame;
				}
				// As in the engine, a coroutine that yields resumes after those that yielded before it.
				EngineHost.coroutines.Remove(this);
				EngineHost.coroutines.Add(this);
				return;
			}
		}

		void Finish()
		{
			finished = true;
			foreach (Coroutine waiting in EngineHost.coroutines.ToArray())
			{
				if (!waiting.finished && waiting.wait == Wait.Routine && waiting.waitRoutine == this)
				{
					waiting.Step();
				}
			}
		}
	}
}
