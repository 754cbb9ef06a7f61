/*
 * Supplies JsonWriter extension methods that write a property name and its value in one call, and
 * attribute types that store ignore, include and alias settings for fields, properties, classes
 * and structs.
 */
using System;
using System.Collections.Generic;

#region Header
namespace MIVEFEN.LitJson.Extensions
{
    /// <summary>
    /// Each overload writes the name first and then the value, so the two form one member of the
    /// object being written; the overloads differ only in which Write overload receives the value.
    /// </summary>
    public static class Extensions
    {
        public static void WriteProperty(this JsonWriter w, string name, long value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }

        public static void WriteProperty(this JsonWriter w, string name, string value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }

        public static void WriteProperty(this JsonWriter w, string name, bool value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }

        public static void WriteProperty(this JsonWriter w, string name, double value)
        {
            w.WritePropertyName(name);
            w.Write(value);
        }
    }
}
#endregion
#region Attribute Files
namespace MIVEFEN.LitJson
{
    [AttributeUsage(AttributeTargets.Field |
                    AttributeTargets.Property,
                    AllowMultiple = false)]
    public class JsonIgnore : Attribute
    {
        /// <summary>
        /// The parameterless form combines both JsonIgnoreWhen flags, so the member is marked for
        /// serializing and deserializing alike.
        /// </summary>
        public JsonIgnore() : this(JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing) { }
        public JsonIgnore(JsonIgnoreWhen usage)
        {
            this.Usage = usage;
        }

        public JsonIgnoreWhen Usage { get; private set; }
    }

    /// <summary>
    /// AllowMultiple is true here, so one type may carry several of these attributes, each with its
    /// own set of names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class |
                    AttributeTargets.Struct,
                    AllowMultiple = true)]
    public class JsonIgnoreMember : Attribute
    {
        /// <summary>
        /// The params array is forwarded as a collection, so a list of names in attribute syntax
        /// and a collection passed from code reach the same constructor.
        /// </summary>
        public JsonIgnoreMember(params string[] members) : this((ICollection<string>)members) { }
        public JsonIgnoreMember(ICollection<string> members)
        {
            // Copying into a HashSet drops repeated names, so listing a member twice stores it
            // once.
            this.Members = new HashSet<string>(members);
        }

        public HashSet<string> Members { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field |
                    AttributeTargets.Property,
                    AllowMultiple = false)]
    public class JsonInclude : Attribute
    {
        public JsonInclude() { }
    }

    [AttributeUsage(AttributeTargets.Field |
                    AttributeTargets.Property,
                    AllowMultiple = false)]
    public class JsonAlias : Attribute
    {
        /// <summary>
        /// acceptOriginalName defaults to false; the flag is only stored here, in AcceptOriginal,
        /// next to the alias.
        /// </summary>
        public JsonAlias(string aliasName, bool acceptOriginalName = false)
        {
            this.Alias = aliasName;
            this.AcceptOriginal = acceptOriginalName;
        }

        public string Alias { get; private set; }
        public bool AcceptOriginal { get; private set; }
    }
}
#endregion
