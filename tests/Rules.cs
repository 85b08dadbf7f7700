/*
 * Places actors by hand, runs a few frames and checks the choices that the scripts make from
 * positions, the pause and the kill count. Civilians start at x 0, 3, 6 and 9, one for each
 * mission number up to four.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: the zombies' choice of civilian, the civilians' choice of
// zombie to face, the end screens' timers and the missions that Next leads to.
public class Rules : GameTest {
	[Theory]
	[InlineData ("FunLevelTwo", 0)]
	[InlineData ("FunLevelTwo", 1)]
	[InlineData ("FunLevelThree", 0)]
	[InlineData ("FunLevelThree", 1)]
	[InlineData ("FunLevelThree", 2)]
	[InlineData ("FunLevelFour", 0)]
	[InlineData ("FunLevelFour", 1)]
	[InlineData ("FunLevelFour", 2)]
	[InlineData ("FunLevelFour", 3)]
	public void AZombieHeadsForTheNearestCivilian (string mission, int nearest) {
		Run ("button " + mission);
		var zombie = GameObject.Find ("zombie1");
		var civilian = GameObject.Find ("civilian" + (nearest + 1));
		// The chosen civilian is then 10 away and any other at least about 10.44. Only x is
		// compared because civilians keep walking in z.
		zombie.transform.position = civilian.transform.position + new Vector3 (0, 0, 10);
		Run ("wait 0.1");
		Assert.Equal (civilian.transform.position.x, zombie.GetComponent<NavMeshAgent> ().destination.x);
	}

	[Fact]
	public void AnExactTieKeepsTheLastDestination () {
		Run ("button FunLevelTwo");
		var zombie = GameObject.Find ("zombie1");
		zombie.transform.position = new Vector3 (2.5f, 0, 20);
		Run ("wait 0.1");
		// Both civilians walk in step along z, so at x 1.5 they are equally far, and the choice
		// made at x 2.5 must stay.
		zombie.transform.position = new Vector3 (1.5f, 0, 20);	// civilians 1 and 2 stand at x 0 and 3
		Run ("wait 0.1");
		Assert.Equal (3, zombie.GetComponent<NavMeshAgent> ().destination.x);
	}

	[Fact]
	public void ACivilianTurnsToTheNextLiveZombieWhenTheFirstIsKilled () {
		Run ("button FunLevelOne", "wait 2", "kill", "wait 0.1");
		AssertFacing ("civilian1", "zombie2");
	}

	[Theory]
	[InlineData ("img_levelcomplete", "kill", "kill", "kill")]
	[InlineData ("img_levelfailedCivilian", "gameover")]
	public void EndScreenTimersStopWhilePaused (string screen, params string[] ending) {
		Run ("button FunLevelOne");
		Run (ending);
		// With no scaled time passing, the end screen's delayed call cannot come due during these
		// 5 seconds.
		Run ("key p", "wait 5");
		Assert.False (Shown (screen));
		Run ("button FunPause", "wait 2");
		Assert.True (Shown (screen));
	}

	[Fact]
	public void NextDoesNothingForAKillCountThatLeadsNowhere () {
		// The fourth kill finds no zombie left, so Destroy gets null and does nothing, yet the
		// counter still reaches 4.
		Run ("button FunLevelOne", "kill", "kill", "kill", "kill", "wait 2");
		Assert.True (Shown ("img_levelcomplete"));
		Run ("button FunNext");
		Assert.Equal ("Mission1", Application.loadedLevelName);
		foreach (var flag in new[] { "MissiontwoClear", "MissionthreeClear", "MissionfourClear", "MissionfiveClear" })
			Assert.False (PlayerPrefs.HasKey (flag));
	}
}
