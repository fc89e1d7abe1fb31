// Plain stand-in for the Unity 4.6 engine: MonoBehaviour and coroutines (waits run in simulated game time).
using System.Collections;
using UnityStandIn;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs the routine at once up to its first yield; the player resumes it in later frames.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			if (coroutine.Step())
			{
				Player.coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private double resumeAt;
		private int resumeFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool IsDue
		{
			get { return Player.frame >= resumeFrame && Player.now + 1e-6 >= resumeAt; }
		}

		// Runs to the next yield; false when the routine has ended or thrown (logged, as Unity does).
		internal bool Step()
		{
			try
			{
				if (!routine.MoveNext())
				{
					return false;
				}
			}
			catch (System.Exception e)
			{
				Player.Error(e);
				return false;
			}
			var wait = routine.Current as WaitForSeconds;
			resumeAt = Player.now + (wait == null ? 0 : wait.seconds);
			resumeFrame = Player.frame + 1;
			return true;
		}
	}
}
