// Stand-in for MiniJSON (the small JSON parser Unity projects copy in): Json.Deserialize hands on to Newtonsoft.Json
// and answers with Dictionary<string,object>, List<object> and plain values, as MiniJSON does.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MiniJSON {
	public static class Json {
		public static object Deserialize(string json) {
			try { return Plain(JToken.Parse(json)); }
			catch (Newtonsoft.Json.JsonReaderException) { return null; }
		}

		static object Plain(JToken t) {
			switch (t) {
				case JObject o: return o.Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
				case JArray a: return a.Select(Plain).ToList();
				default: return ((JValue)t).Value;
			}
		}
	}
}
