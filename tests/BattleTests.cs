using UnityEngine;
using Xunit;

namespace Tests
{
	public class BattleTests
	{
		[Fact]
		public void FirstBattleLoadsAndPlays()
		{
			Play.Boot();
			Play.Run(6);
			Assert.True(GameStateManager.Static.getIsGamePlaying());
			Assert.Equal(1, GuanKaInfo.Static.getCurrentPlayerStage());
			Assert.Equal(3, playerManagerScript.Static.transform.childCount);
		}
	}
}
