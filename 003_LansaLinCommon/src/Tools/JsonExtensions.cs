namespace LansaLin.Tools
{
    /// <summary>
    /// The extension forms of JsonHelper: obj.SerializeObject() and json.DeserializeJsonToObject&lt;T&gt;().
    /// </summary>
    public static class JsonExtensions
    {
        /// <summary>
        /// Serializes an object to JSON.
        /// </summary>
        public static string SerializeObject(this object o)
        {
            return JsonHelper.SerializeObject(o);
        }

        /// <summary>
        /// Reads JSON into T, or null. Json.NET is the only serializer here, so IsNewtonsoft names
        /// the one that is used either way.
        /// </summary>
        public static T DeserializeJsonToObject<T>(this string json, bool IsNewtonsoft = true) where T : class
        {
            return JsonHelper.DeserializeJsonToObject<T>(json);
        }
    }
}
