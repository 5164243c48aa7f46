// Stand-in for the Mobage SDK's error of a failed call; the stand-in's calls do not fail, so none is made.
namespace Mobage
{
	public class Error
	{
		public int code;
		public string description;
		public string localizedDescription;
	}
}
