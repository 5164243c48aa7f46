// Stand-in for the engine's achievement record: the progress reported for one achievement id.
namespace UnityEngine.SocialPlatforms
{
	internal class Achievement : IAchievement
	{
		public Achievement(string id, double percentCompleted)
		{
			this.id = id;
			this.percentCompleted = percentCompleted;
		}

		public string id { get; private set; }

		public double percentCompleted { get; private set; }

		public bool completed { get { return percentCompleted >= 100.0; } }
	}
}
