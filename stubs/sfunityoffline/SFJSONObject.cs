/*
 * Stand-in for the payment SDK's JSON reader (not the SDK's code): it hands the parsing on to
 * System.Text.Json. get answers a string value as a string, another value as its JSON text, and
 * a missing key as null.
 */
using System.Text.Json;

public class SFJSONObject
{
    readonly JsonElement m_Root;

    public SFJSONObject(string json)
    {
        m_Root = JsonDocument.Parse(json).RootElement;
    }

    public object get(string key)
    {
        JsonElement value;
        if (!m_Root.TryGetProperty(key, out value)) return null;
        return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
    }
}
