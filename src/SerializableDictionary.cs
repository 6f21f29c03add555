using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Dictionary that the engine can serialize: keys and values go to two lists before serializing
/// and come back from them after.
/// </summary>
[System.Serializable]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
{
	[SerializeField] private List<TKey> keys = new List<TKey>();
	[SerializeField] private List<TValue> values = new List<TValue>();

	public void OnBeforeSerialize()
	{
		keys.Clear();
		values.Clear();
		foreach (var pair in this)
		{
			keys.Add(pair.Key);
			values.Add(pair.Value);
		}
	}

	public void OnAfterDeserialize()
	{
		Clear();
		for (int i = 0; i < keys.Count; i++)
		{
			this[keys[i]] = values[i];
		}
	}
}
