/*
 * Delegates that create a new object, either untyped or generic.
 */
namespace MIVEFEN.LitJson
{
    internal delegate object FactoryFunc();
    public delegate T FactoryFunc<T>();
}
