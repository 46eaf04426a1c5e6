using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void LevelDataKeepsEachLevelApartAndUnSavedResetClearsOnlyUnsaved()
    {
        Stage.Fresh();
        PlayerPrefs.SetString("1_ElapsedTime", "0,0,30");
        LevelData level = new LevelData();
        Assert.Equal("0,0,30", level.ElapsedTime.TimeToString());
        Assert.Equal(9000, level.CurrentEnergy);
        level.ElapsedStep = 5;
        level.UnSavedElapsedStep = 2;
        level.CompletedDisk = 3;
        level.CurrentEnergy = 100;
        level.UnlockTimes = 1;
        level.UnSavedUnlockTimes = 4;
        level.DiskLocked = true;
        Assert.Equal(5, PlayerPrefs.GetInt("1_ElapsedStep"));
        PlayerData.Instance.CurrentLevel = 2;
        Assert.Equal(new float[] { 0, 0, 0, 9000, 0, 0 }, new float[] { level.ElapsedStep, level.UnSavedElapsedStep, level.CompletedDisk, level.CurrentEnergy, level.UnlockTimes, level.UnSavedUnlockTimes });
        Assert.False(level.DiskLocked);
        PlayerData.Instance.CurrentLevel = 1;
        level.UnSavedElapsedTime.Seconds = 20;
        level.UnSavedReset();
        Assert.Equal(new float[] { 5, 0, 3, 100, 1, 0 }, new float[] { level.ElapsedStep, level.UnSavedElapsedStep, level.CompletedDisk, level.CurrentEnergy, level.UnlockTimes, level.UnSavedUnlockTimes });
        Assert.True(level.DiskLocked);
        Assert.Equal("0,0,0", level.UnSavedElapsedTime.TimeToString());
    }
}
