using UnityEngine;
using System;
using System.Text;

// A data table loaded from Resources: UTF-8 text, one row a line, cells separated by tabs.
public class LibFile {
	public byte[] pByte;
	
	private byte[] parsedBytes;
	private string[][] rows;
	
	public void loadFile(string path){
		TextAsset asset = (TextAsset)Resources.Load(path);
		pByte = asset.bytes;
	}
	
	// The table's rows split into cells, parsed again only when pByte changes.
	internal string[][] Rows(){
		if(pByte == null)	return new string[0][];
		if(rows == null || parsedBytes != pByte){
			string text = Encoding.UTF8.GetString(pByte).TrimStart('\uFEFF').Replace("\r", "");
			string[] lines = text.Split(new[]{'\n'}, StringSplitOptions.RemoveEmptyEntries);
			rows = new string[lines.Length][];
			for(int i = 0; i < lines.Length; i++)	rows[i] = lines[i].Split('\t');
			parsedBytes = pByte;
		}
		return rows;
	}
}
