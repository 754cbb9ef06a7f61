/*
 * JSON value kinds; None is 0, Natural is marked long and Real double.
 */
namespace MIVEFEN.LitJson
{
    public enum JsonType
    {
        None,

        Object,
        Array,
        String,
        Natural,// long 
        Real ,// double
        Boolean
    }
}
