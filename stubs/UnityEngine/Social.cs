// Plain stand-in for the Unity 4.6 engine: Social and UnityEngine.SocialPlatforms (a local player on this machine).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public class Local : ISocialPlatform
	{
		private readonly List<(string board, long score)> scores = new List<(string board, long score)>();

		public ILocalUser localUser { get; } = new LocalUser();

		/// <summary>
		/// Unlike Unity's Local platform, which refuses a score until the local user has
		/// authenticated, this stub records and confirms every score at once.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			scores.Add((board, score));
			callback(true);
		}

		protected IEnumerable<long> ScoresOf(string board)
		{
			return scores.Where(s => s.board == board).Select(s => s.score);
		}
	}
}
