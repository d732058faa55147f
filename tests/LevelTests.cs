using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
	void Selection (int rank)
	{
		PlayerPrefs.SetInt ("rank", rank);
		Menu ();
		Tap ("Play");
		Host.Frame ();
	}

	[Fact]
	public void FreePlayAndEasyLoadTheRoundWithThatLevel ()
	{
		foreach (string level in new [] { "FreePlay", "Easy" }) {
			Host.Reset ();
			Selection (0);
			Tap (level);
			Assert.Equal ("Attack", Host.Scene);
			Assert.Equal (level, AttackLevelScript.Level);
		}
	}

	[Fact]
	public void NormalNeedsRankFourAndHardRankEight ()
	{
		Selection (7);
		Tap ("Hard");
		Assert.Equal ("AttackLevelSelection", Host.Scene);
		Assert.True (Find<AttackLevelScript> ("AttackLevelSelection").Audio.isPlaying);
		Assert.Null (AttackLevelScript.Level);
		Tap ("Normal");
		Assert.Equal ("Attack", Host.Scene);
		Assert.Equal ("Normal", AttackLevelScript.Level);

		Host.Reset ();
		Selection (3);
		Tap ("Normal");
		Assert.Equal ("AttackLevelSelection", Host.Scene);
		Assert.True (Find<AttackLevelScript> ("AttackLevelSelection").Audio.isPlaying);
		PlayerPrefs.SetInt ("rank", 8);
		Host.Frame ();
		Tap ("Hard");
		Assert.Equal ("Hard", AttackLevelScript.Level);
	}

	[Fact]
	public void BackAndTheBackKeyReturnToTheMainMenu ()
	{
		Selection (0);
		Assert.Equal ("0", Find<Text> ("RankText").text);
		Tap ("Back");
		Assert.Equal ("MainMenu", Host.Scene);
		Tap ("Play");
		Host.Frame ();
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.Equal ("MainMenu", Host.Scene);
	}
}
