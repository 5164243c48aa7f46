// Stand-in for the Facebook SDK's callback type for the end of initialization.
namespace Facebook
{
	public delegate void InitDelegate();
}
