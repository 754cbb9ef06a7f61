/*
 * Builds one flat JSON object as text. Callers alternate WritePropertyName with a single value
 * write, and ToString closes the brace.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace MIVEFEN.LitJson
{
    // Writes one JSON object: each property name opens the next member.
    public class JsonWriter
    {
        private readonly StringBuilder text = new StringBuilder();

        public void WritePropertyName(string name)
        {
            // A value written before any name gets no opening brace, so a name must come first.
            text.Append(text.Length == 0 ? "{" : ",");
            Write(name);
            text.Append(':');
        }

        public void Write(long value)
        {
            text.Append(value.ToString(CultureInfo.InvariantCulture));
        }

        public void Write(string value)
        {
            text.Append(value == null ? "null" : JsonSerializer.Serialize(value));
        }

        public void Write(bool value)
        {
            text.Append(value ? "true" : "false");
        }

        public void Write(double value)
        {
            // The R format keeps the double's exact value when it is parsed back.
            text.Append(value.ToString("R", CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            // For example, name "a" then Write(1) gives {"a":1}, and nothing written gives {}.
            return text.Length == 0 ? "{}" : text + "}";
        }
    }
}
