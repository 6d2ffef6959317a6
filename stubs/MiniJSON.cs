// Stand-in for the MiniJSON library: Deserialize hands the parsing to System.Text.Json and gives
// Dictionary<string, object>, List<object>, string, long or double, bool or null.
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			using JsonDocument document = JsonDocument.Parse(json);
			return Convert(document.RootElement);
		}

		static object Convert(JsonElement element) => element.ValueKind switch
		{
			JsonValueKind.Object => element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value)),
			JsonValueKind.Array => element.EnumerateArray().Select(Convert).ToList(),
			JsonValueKind.String => element.GetString(),
			JsonValueKind.Number => element.TryGetInt64(out long l) ? l : element.GetDouble(),
			JsonValueKind.True => true,
			JsonValueKind.False => false,
			_ => null
		};
	}
}
