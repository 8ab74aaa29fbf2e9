// Stand-in for the GameDataEditor runtime's TryGetCustom: the record stored under a key, the
// same instance each time, so changes to it stay in the game data.
using System.Collections.Generic;

namespace GameDataEditor
{
    public static class DictionaryExtensions
    {
        public static bool TryGetCustom<T>(this Dictionary<string, object> data, string key, out T record) where T : class
        {
            object o;
            record = data != null && key != null && data.TryGetValue(key, out o) ? o as T : null;
            return record != null;
        }
    }
}
