/*
 * Stores objects as XML strings in PlayerPrefs under a key. SaveData serializes a T and flushes it
 * to disk, LoadData reads the same T back, and ClearData deletes the key. GetInstance searches the
 * loaded scene for the component and logs and returns null when none exists.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class StateStorage : MonoBehaviour
{
	public static StateStorage GetInstance()
	{
		if (!StateStorage.instance)
		{
			StateStorage.instance = (UnityEngine.Object.FindObjectOfType(typeof(StateStorage)) as StateStorage);
			if (!StateStorage.instance)
			{
				Debug.Log("Can not find StateStorage instance");
			}
		}
		return StateStorage.instance;
	}

	private IEnumerator Isaverole<T>(string key, T source)
	{
		// Writes one second later and does not call PlayerPrefs.Save, so persisting waits for the
		// next PlayerPrefs flush.
		yield return new WaitForSeconds(1f);
		this.ClearData(key, false);
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
		StringWriter writer = new StringWriter();
		xmlSerializer.Serialize(writer, source);
		PlayerPrefs.SetString(key, writer.ToString());
		yield break;
	}

	public T LoadData<T>(string key)
	{
		// A missing key returns default(T), which is null for reference types; XML that does not
		// match T makes Deserialize throw.
		if (PlayerPrefs.HasKey(key))
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
			StringReader textReader = new StringReader(PlayerPrefs.GetString(key));
			return (T)((object)xmlSerializer.Deserialize(textReader));
		}
		return default(T);
	}

	public void SaveData<T>(string key, T source)
	{
		this.ClearData(key, false);
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
		StringWriter stringWriter = new StringWriter();
		xmlSerializer.Serialize(stringWriter, source);
		PlayerPrefs.SetString(key, stringWriter.ToString());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// b chooses whether the deletion is flushed to disk at once.
	/// </summary>
	public void ClearData(string key, bool b)
	{
		PlayerPrefs.DeleteKey(key);
		if (b)
		{
			PlayerPrefs.Save();
		}
	}

	private static StateStorage instance;
}
