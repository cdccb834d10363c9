/*
 * Checks that SaveDataXml save and achievement files are written, read back, replaced when broken
 * and reset, using the folders Menu.Fresh creates. It also traces the StdScLib table readers on a
 * small hand-made file.
 */
using System.IO;
using System.Text;
using Xunit;

public class SaveTests
{
	[Fact]
	public void FirstRunWritesTheDefaultSaveAndALaterRunLoadsIt()
	{
		// Fresh only creates the folder. Boot(dir) runs Fresh again on the same folder, and the
		// second Boot reloads from those files.
		string dir = Menu.Fresh();
		Menu.Boot(dir);
		Assert.True(File.Exists(Path.Combine(dir, SaveDataXml.SAVE_FILE)));
		Assert.True(File.Exists(Path.Combine(dir, SaveDataXml.ACHIEVE_FILE)));
		GameValueModify.MyCostData.nHaveKey = 321;
		GameValueModify.Thema1_StageData[1].bUnLock = true;
		GameValueModify.OTD_Achieve.nGhostHunt = 4;
		StdScLib.GameDataSave();
		StdScLib.Achive_DataSave();
		Menu.Boot(dir);
		Assert.Equal(321, GameValueModify.MyCostData.nHaveKey);
		Assert.True(GameValueModify.Thema1_StageData[1].bUnLock);
		Assert.Equal(4, GameValueModify.OTD_Achieve.nGhostHunt);
	}

	[Fact]
	public void AnUnreadableSaveIsReplacedByTheDefaults()
	{
		string dir = Menu.Fresh();
		File.WriteAllText(Path.Combine(dir, SaveDataXml.SAVE_FILE), "<UserData><saveData>");
		Menu.Boot(dir);
		Assert.Equal(new[] { 0, 0, 0, -1, -1, -1 }, GameValueModify.MyCostData.ItemSlot);
		// A new reader returning 0 shows the broken file was rewritten as a loadable one.
		Assert.Equal(0, new SaveDataXml().Load_SaveDataXml());
	}

	[Fact]
	public void GameDataResetPutsProgressBackToTheDefaultsAndSavesThem()
	{
		Menu.Boot();
		GameValueModify.MyCostData.nHaveKey = 50;
		GameValueModify.MyCostData.ItemSlot[4] = 3;
		GameValueModify.Thema2_StageData[5].bUnLock = true;
		GameValueModify.TutoData.Tuto_Stage5_0_Exc = 1;
		StdScLib.GameDataSave();
		Menu.menu.GameDataReset();
		// A new SaveDataXml reads the file, so the checks cover what was written, not just memory.
		// The defaults leave Theme1 stage 0 unlocked.
		SaveDataXml save = new SaveDataXml();
		Assert.Equal(0, save.Load_SaveDataXml());
		Assert.Equal(0, save.myData.saveData.nHaveKey);
		Assert.Equal(new[] { 0, 0, 0, -1, -1, -1 }, save.myData.saveData.ItemSlot);
		Assert.False(save.myData.saveData.Theme2_SaveData[5].bUnLock);
		Assert.True(save.myData.saveData.Theme1_SaveData[0].bUnLock);
		Assert.Equal(0, save.myData.saveData.Tuto_Stage5_0_Exc);
	}

	[Fact]
	public void AchieveResetClearsTheAchievementsAndSavesThem()
	{
		Menu.Boot();
		GameValueModify.OTD_Achieve.nPerfect = 7;
		GameValueModify.OTD_Achieve.PyramidClear = true;
		StdScLib.Achive_DataSave();
		Menu.menu.AchieveReset();
		Assert.Equal(0, GameValueModify.OTD_Achieve.nPerfect);
		SaveDataXml save = new SaveDataXml();
		Assert.Equal(0, save.Load_AchieveDataXml());
		Assert.Equal(0, save.achieveData.nPerfect);
		Assert.False(save.achieveData.PyramidClear);
	}

	[Fact]
	public void TableReadersSkipTheLabelAndAnswerMinusTwoPastTheEnd()
	{
		// The row "A\t10\t-3\r\n" starts with a byte-order mark and ends in CRLF. Get_FilePosData
		// skips the label, so (0,0) is 10 and (0,1) is -3. Column 2 and row 2 are past the end and
		// give -2. FirstNoSkip counts from the first cell, so row 1 gives 4 and 20. Row 1 has only
		// one value after its label, so (1,1) is "".
		LibFile file = new LibFile { pByte = Encoding.UTF8.GetBytes("\uFEFFA\t10\t-3\r\n4\t20\n") };
		Assert.Equal(2, StdScLib.Get_Data_nRow(file));
		Assert.Equal(10, StdScLib.Get_FilePosData(0, 0, file));
		Assert.Equal(-3, StdScLib.Get_FilePosData(0, 1, file));
		Assert.Equal(-2, StdScLib.Get_FilePosData(0, 2, file));
		Assert.Equal(-2, StdScLib.Get_FilePosData(2, 0, file));
		Assert.Equal(4, StdScLib.Get_FilePosData_FirstNoSkip(1, 0, file));
		Assert.Equal(20, StdScLib.Get_FilePosData_FirstNoSkip(1, 1, file));
		Assert.Equal("-3", StdScLib.Get_FileString_UTF8(0, 1, file));
		Assert.Equal("", StdScLib.Get_FileString_UTF8(1, 1, file));
	}
}
