/*
 * Concrete serializable dictionary type mapping int keys to GameDataModel.AnimalData values.
 */
using UnityEngine;


[System.Serializable]
public class AnimalDataCollection : SerializableDictionary<int, GameDataModel.AnimalData>
{
	
}
