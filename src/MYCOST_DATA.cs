using System;

[Serializable]
public class MYCOST_DATA {
	public int[] ItemSlot = new int[6];		// 0 free, -1 locked, else ITEM_KIND
	public int nHaveKey;
}
