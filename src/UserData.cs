using System;

// The root element of the save file.
[Serializable]
public class UserData {
	public SAVE_DATA saveData = new SAVE_DATA();
}
