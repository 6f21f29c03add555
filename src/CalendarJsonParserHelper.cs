/*
 * Builds a day-keyed dictionary from the "items" object, parsing each key as an integer and
 * reading its value through a helper rooted at "items".
 */
using GameDataModel;
using LitJson;
using UnityEngine;

public class CalendarJsonParserHelper : JsonParserHelper {

    public CalendarJsonParserHelper(JsonData dataToSearch) {
        this.dataToSearch = dataToSearch;
	}

    public DictInt_DictIntInt GetItems() {
        DictInt_DictIntInt result = new DictInt_DictIntInt();
        CalendarJsonParserHelper localHelper = new CalendarJsonParserHelper(this.dataToSearch["items"]);
        foreach (string day in this.dataToSearch["items"].Keys) {
            // A non-numeric day key makes int.Parse throw.
            result.Add(int.Parse(day), localHelper.GetDictIntFromJson(day));
        }
        return result;
    }
}
