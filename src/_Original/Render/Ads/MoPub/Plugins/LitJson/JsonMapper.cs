using System.Text.Json;

namespace MIVEFEN.LitJson
{
    public static class JsonMapper
    {
        // Throws on malformed text or on values that don't fit T.
        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json);
        }
    }
}
