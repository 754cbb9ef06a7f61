/*
 * An empty marker interface that declares no members.
 */
namespace MIVEFEN.LitJson
{
    public interface IJsonWrapper
    {
    }
}
