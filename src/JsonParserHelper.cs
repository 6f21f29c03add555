using System.Collections.Generic;
using LitJson;

public class JsonParserHelper {

    protected JsonData dataToSearch;

    /// <summary>
    /// The object under key as item id -> count; ids and counts may be numbers or numeric strings.
    /// </summary>
    public Dictionary<int, int> GetDictIntFromJson(string key) {
        var result = new Dictionary<int, int>();
        foreach (string id in this.dataToSearch[key].Keys) {
            result.Add(int.Parse(id), int.Parse(this.dataToSearch[key][id].ToString()));
        }
        return result;
    }
}
