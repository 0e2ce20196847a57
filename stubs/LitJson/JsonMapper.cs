// LitJson 的替代品：NuGet 上没有 LitJson，这里只有脚本调用的成员，解析交给 System.Text.Json。
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        private readonly JsonElement element;
        public JsonData(JsonElement e)
        {
            element = e;
        }
        /// <summary>
        /// Count throws on non-arrays here; LitJson also counts an object's properties.
        /// </summary>
        public int Count => element.GetArrayLength();
        public JsonData this[int i] => new JsonData(element[i]);
        public JsonData this[string key] => new JsonData(element.GetProperty(key));
        /// <summary>
        /// 字符串给出其文本（不带引号），其余给出 json 原文
        /// </summary>
        public override string ToString()
        {
            return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
        }
    }
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            return new JsonData(JsonDocument.Parse(json).RootElement);
        }
    }
}
