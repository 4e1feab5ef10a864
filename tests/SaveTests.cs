/*
 * After saving group 1 and restoring the statics, one frame of a new LoadInfo must bring back the
 * moto, the gold and only the bought motos.
 */
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void SaveInfoOneIsRestoredByTheNextRunsLoadInfo()
	{
		MotoState.state_moto = 4;
		MotoState.gold = 123;
		MotoState.buyMoto[3] = true;
		LoadInfo.SaveInfo(1);

		RestoreStatics();
		new GameObject("LoadInfo").AddComponent<LoadInfo>();
		EngineDriver.Frames(1);

		Assert.Equal(4, MotoState.state_moto);
		Assert.Equal(123, MotoState.gold);
		Assert.True(MotoState.buyMoto[3]);
		Assert.False(MotoState.buyMoto[4]);
	}
}
