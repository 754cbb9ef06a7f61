/*
 * Flags for when a member is ignored; Serializing|Deserializing is 3, which covers both
 * directions.
 */
using System;

namespace MIVEFEN.LitJson
{
    [Flags]
    public enum JsonIgnoreWhen
    {
        Never = 0,
        Serializing = 1,
        Deserializing = 2
    }
}
