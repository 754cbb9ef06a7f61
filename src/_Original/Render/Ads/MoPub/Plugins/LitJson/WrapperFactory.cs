/*
 * Delegate that creates and returns a new IJsonWrapper.
 */
namespace MIVEFEN.LitJson
{
	public delegate IJsonWrapper WrapperFactory ();
}
