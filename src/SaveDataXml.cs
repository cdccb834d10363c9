/*
 * Reads and writes the save (UserData) and the achievements as XML under
 * Application.persistentDataPath through XmlSerializer. A load replaces myData or achieveData only
 * when the file reads successfully, so a missing or malformed file keeps the current object and
 * returns -1.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

// The save and the achievements, as XML files in Application.persistentDataPath.
public class SaveDataXml {
	public const string SAVE_FILE = "SaveData.xml";
	public const string ACHIEVE_FILE = "AchieveData.xml";
	
	public UserData myData = new UserData();
	public OTD_Achievements achieveData = new OTD_Achievements();
	
	// 0 with myData filled, or -1 where there is no readable save.
	public int Load_SaveDataXml(){
		UserData loaded = Read<UserData>(SAVE_FILE);
		if(loaded == null)	return -1;
		myData = loaded;
		return 0;
	}
	
	public void Save_SaveDataXml(){
		Write(SAVE_FILE, myData);
	}
	
	public int Load_AchieveDataXml(){
		OTD_Achievements loaded = Read<OTD_Achievements>(ACHIEVE_FILE);
		if(loaded == null)	return -1;
		achieveData = loaded;
		return 0;
	}
	
	public void Save_AchieveDataXml(){
		Write(ACHIEVE_FILE, achieveData);
	}
	
	static T Read<T>(string fileName) where T : class {
		string path = Path.Combine(Application.persistentDataPath, fileName);
		if(!File.Exists(path))	return null;
		try {
			// XmlSerializer reports malformed XML as InvalidOperationException, the only exception
			// caught here; I/O errors still propagate to the caller.
			using(FileStream stream = File.OpenRead(path))	return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
		}
		catch(InvalidOperationException e) {
			Debug.Log("Save file unreadable: " + e.Message);
			return null;
		}
	}
	
	static void Write(string fileName, object data){
		// File.Create truncates any existing file, so each save replaces the whole file.
		using(FileStream stream = File.Create(Path.Combine(Application.persistentDataPath, fileName)))
			new XmlSerializer(data.GetType()).Serialize(stream, data);
	}
}
