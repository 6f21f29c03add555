/*
 * Checks two parts of the game data. The serializable tables must keep their entries when the
 * engine's serialization steps are imitated. The JSON parser helpers must read day tables, areas
 * and item counts, taking numbers given either as JSON numbers or as strings. The assembly
 * attribute runs the test classes one at a time, because the stub engine keeps static state such
 * as Engine.objects and PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GameDataModel;
using LitJson;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataTests
{
	/// <summary>What the engine does: OnBeforeSerialize, the serialized fields copied into a new table, OnAfterDeserialize.</summary>
	private static void RoundTrip<TTable, TValue>() where TTable : SerializableDictionary<int, TValue>, new() where TValue : new()
	{
		// Two entries, keys 3 and 8, each with a default value, give the round trip more than one
		// entry to carry.
		var table = new TTable { { 3, new TValue() }, { 8, new TValue() } };
		var copy = new TTable();
		table.OnBeforeSerialize();
		// The fields are read from the closed base type, because reflecting on a derived table
		// type does not return private fields declared in a base class.
		foreach (var field in typeof(SerializableDictionary<int, TValue>).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			if (field.IsDefined(typeof(SerializeField)))
				field.SetValue(copy, field.GetValue(table));
		// The copy has only the raw serialized fields, so its dictionary entries exist only if
		// OnAfterDeserialize rebuilds them.
		copy.OnAfterDeserialize();
		Assert.Equal(table, copy);
	}

	[Fact]
	public void TablesKeepTheirEntriesThroughTheEnginesSerialization()
	{
		RoundTrip<AnimalDataCollection, AnimalData>();
		RoundTrip<CraftingDataCollection, CraftingData>();
		RoundTrip<CollectionDataCollection, CollectionData>();
		RoundTrip<DecorDataCollection, DecorData>();
		RoundTrip<FoodPlantDataCollection, FoodPlantData>();
		RoundTrip<GoldenDataCollection, GoldenData>();
	}

	[Fact]
	public void HelpersReadDaysAreasAndItemCounts()
	{
		// Day 1 holds item 5 ×2 and item 7 ×1, and day 3 holds item 5 ×4. The result is keyed by
		// day number, with only the days present.
		var days = new CalendarJsonParserHelper(JsonMapper.ToObject("{\"items\":{\"1\":{\"5\":2,\"7\":1},\"3\":{\"5\":4}}}")).GetItems();
		Assert.Equal(new Dictionary<int, int> { { 5, 2 }, { 7, 1 } }, days[1]);
		Assert.Equal(new Dictionary<int, int> { { 5, 4 } }, days[3]);
		Assert.Equal(2, days.Count);

		// h is a JSON number and w a string, and both come back as ints: (2, 3).
		var area = new DecorJsonParserHelper(JsonMapper.ToObject("{\"area\":{\"h\":2,\"w\":\"3\"}}")).GetArea();
		Assert.Equal((2, 3), (area.H, area.W));

		// One node is shared by all five helpers, so each must turn the string "2" for item 101
		// into the int 2.
		var node = JsonMapper.ToObject("{\"items\":{\"26\":100,\"101\":\"2\"}}");
		var counts = new Dictionary<int, int> { { 26, 100 }, { 101, 2 } };
		Assert.Equal(counts, new CollectionJsonParserHelper(node).GetDictIntFromJson("items"));
		Assert.Equal(counts, new CraftingJsonParserHelper(node).GetDictIntFromJson("items"));
		Assert.Equal(counts, new FoodPlantJsonParserHelper(node).GetDictIntFromJson("items"));
		Assert.Equal(counts, new GoldenJsonParserHelper(node).GetDictIntFromJson("items"));
		Assert.Equal(counts, new LampJsonParserHelper(node).GetDictIntFromJson("items"));
	}

	[Fact]
	public void ADayKeyThatIsNotANumberFails()
	{
		// A day key that is not numeric is not skipped; GetItems throws FormatException.
		var helper = new CalendarJsonParserHelper(JsonMapper.ToObject("{\"items\":{\"monday\":{\"5\":2}}}"));
		Assert.Throws<FormatException>(() => helper.GetItems());
	}
}
