/*
 * Each test builds a trigger area with start and end text next to a dialogue manager, a player and
 * a monster, runs fixed 0.1-second frames, and reads the shown dialogue line back through Label.
 * The spider and stone monster cases also depend on the minigame manager's flags and on the state
 * the monster's FSM is put in.
 */
using UnityEngine;
using Xunit;

public class StoryTests : Scene
{
	/// <summary>
	/// A 10 by 4 by 10 trigger centred at height 1, so a player at z -3 and a monster 2 units away
	/// both stand inside it.
	/// </summary>
	private static GameObject Area(float x)
	{
		GameObject area = Make("Story Area", x, 1, 0);
		Box(area, 10, 4, 10, true);
		return area;
	}

	[Fact]
	public void StoryAreaStartsWithPlayerAndMonsterInsideAndEndsOnCall()
	{
		Dialogue();
		StoryArea story = Area(0).AddComponent<StoryArea>();
		story.StartStorySequence = new TextAsset("Start");
		story.EndStorySequence = new TextAsset("End");
		Human(0, 0);
		Run(3);
		Assert.Null(Label());

		// The start line appears only after this monster joins the player inside the area.
		Box(Make("Monster", 2, 1, 0, "Monster"), 1, 2, 1);
		Run(3);
		Assert.Equal("Start", Label());
		story.EndSequence();
		Run(1);
		Assert.Equal("End", Label());
	}

	[Fact]
	public void SpiderAreaStartsWhileTheSpiderEatsHoldsItAndEnds()
	{
		Dialogue();
		MinigameManager games = Minigames(false);
		MonsterOLD spider = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
		StoryAreaSpider story = Area(0).AddComponent<StoryAreaSpider>();
		story.StartStorySequence = new TextAsset("Start");
		story.EndStorySequence = new TextAsset("End");
		Human(0, -3, Player.State.Crawling);
		spider.GetFSM().ChangeState(EatStateOLD.Instance);
		Run(5);
		// MinigamesStarted is still false here, so the area shows nothing even though the spider
		// eats.
		Assert.Null(Label());

		games.MinigamesStarted = true;
		Run(1);
		Assert.Equal("Start", Label());
		// 25 frames is 2.5 seconds, and the spider is still expected to be eating.
		Run(25);
		Assert.True(spider.GetFSM().isInState(EatStateOLD.Instance));

		story.EndSequence();
		// EndSequence sets SpiderEatingFinished at once, before any frame runs.
		Assert.True(games.SpiderEatingFinished);
		Run(1);
		Assert.Equal("End", Label());
		Assert.True(RunUntil(() => spider.GetFSM().isInState(PatrolStateOLD.Instance), 25));
	}

	[Fact]
	public void StoneMonsterAreaResetsWhenTheMonsterLeavesTheWatchedState()
	{
		// Ten seconds per line outlasts the 4 seconds that the 40 frames below cover.
		Dialogue().SecondsPerLine = 10;
		Minigames(true);
		MonsterOLD stone = OldMonster(0, 0, Ring("ww", 20, 0)[0], "StoneMonster", "StoneMonster");
		GameObject area = Area(0);
		StoryAreaStoneMonster story = area.AddComponent<StoryAreaStoneMonster>();
		story.MonsterState = StoryAreaStoneMonster.StateType.SPECIAL_STONEMONSTER;
		story.StartStorySequence = new TextAsset("Start");
		MinigameTrackingPoint point = Make("Point", 0, 1, 0, "Untagged", area.transform).AddComponent<MinigameTrackingPoint>();
		point.Tracked = true;
		GameObject line = Make("Line", 0, 0, 0, "LineRenderer");
		Human(0, -3, Player.State.Crawling);
		stone.GetFSM().ChangeState(LookAroundStateOLD.Instance);
		Run(40);
		Assert.Equal("Start", Label());
		Assert.True(stone.GetFSM().isInState(LookAroundStateOLD.Instance));
		Assert.True(point.Tracked);

		// Any state other than the watched one should reset the tracked point and destroy the
		// tagged line object; a destroyed Unity object tests false.
		stone.GetFSM().ChangeState(AttackFirefliesStateOLD.Instance);
		Run(1);
		Assert.False(point.Tracked);
		Assert.False(line);
	}

	[Theory]
	[InlineData("FIGHT")]
	[InlineData("SLEEP_STONEMONSTER")]
	[InlineData("finished EAT")]
	public void SomeMinigameAreasNeverStart(string kind)
	{
		Dialogue();
		// With SpiderEatingFinished already set, the EAT case counts as finished.
		Minigames(true).SpiderEatingFinished = true;
		GameObject area = Area(0);
		TextAsset start = new TextAsset("Start");
		if (kind == "SLEEP_STONEMONSTER")
		{
			MonsterOLD stone = OldMonster(0, 0, Ring("ww", 20, 0)[0], "StoneMonster", "StoneMonster");
			StoryAreaStoneMonster story = area.AddComponent<StoryAreaStoneMonster>();
			story.MonsterState = StoryAreaStoneMonster.StateType.SLEEP_STONEMONSTER;
			story.StartStorySequence = start;
			stone.GetFSM().ChangeState(LookAroundStateOLD.Instance);
		}
		else
		{
			MonsterOLD spider = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
			StoryAreaSpider story = area.AddComponent<StoryAreaSpider>();
			story.MonsterState = kind == "FIGHT" ? StoryAreaSpider.StateType.FIGHT : StoryAreaSpider.StateType.EAT;
			story.StartStorySequence = start;
			// The cast gives both branches of the conditional the common type State<MonsterOLD>.
			spider.GetFSM().ChangeState(kind == "FIGHT" ? (State<MonsterOLD>)AttackStateOLD.Instance : EatStateOLD.Instance);
		}
		Human(0, -3, Player.State.Crawling);

		Run(5);
		Assert.Null(Label());
	}
}
