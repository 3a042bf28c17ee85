using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace LansaLin.Tools
{
    /// <summary>
    /// JSON conversion over Json.NET. A reply that is empty or can't be read gives null, so callers
    /// test the result instead of catching.
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Serializes an object to JSON with its property names as they are.
        /// </summary>
        public static string SerializeObject(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// Reads JSON into T; null for an empty or malformed text. With isLowercaseFirstLetter the
        /// text is read with camel-case names (Json.NET also matches names without regard to case).
        /// </summary>
        public static T DeserializeJsonToObject<T>(string json, bool isLowercaseFirstLetter = false) where T : class
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            try
            {
                var settings = new JsonSerializerSettings();
                if (isLowercaseFirstLetter)
                {
                    settings.ContractResolver = new CamelCasePropertyNamesContractResolver();
                }
                return JsonConvert.DeserializeObject<T>(json, settings);
            }
            catch (Exception ex)
            {
                LansaLin.Commons.LogHelper.Logger.Error("JSON转换失败:" + json, ex);
                return null;
            }
        }

        /// <summary>
        /// A new T (a class derived from the parent's class) that carries the parent's property
        /// values; null for a null parent.
        /// </summary>
        public static T ParentsToObject<T>(object parent) where T : class
        {
            if (parent == null)
            {
                return null;
            }
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(parent));
        }
    }
}
