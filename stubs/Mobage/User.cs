// Stand-in for the Mobage SDK's signed-in user: the local test user; no member of it is read.
namespace Mobage
{
	public class User
	{
	}
}
