/*
 * Wraps a decor JSON node and reads its area size.
 */
using UnityEngine;
using LitJson;

public class DecorJsonParserHelper : JsonParserHelper {

    public DecorJsonParserHelper(JsonData dataToSearch) {
        this.dataToSearch = dataToSearch;
    }

    public GameDataModel.Area GetArea() {
        // Height and width are parsed from their text form, so 2 and "2" both give 2; non-integer
        // text throws.
        return new GameDataModel.Area() {H = int.Parse(this.dataToSearch["area"]["h"].ToString()), W = int.Parse(this.dataToSearch["area"]["w"].ToString())};
    }
}
