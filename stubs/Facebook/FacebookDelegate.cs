// Stand-in for the Facebook SDK's callback type for a call's result.
namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
}
