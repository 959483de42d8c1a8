/*
 * Plays the obstacle mini game in scene 2 with steered character moves and checks scoring, losing,
 * winning and the buttons of the end menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The first obstacle rises at x -1.57; the tests spawn the others at x 0, so their cones rise at 1.2 and their losing colliders at -1.2.</summary>
public class MiniGameTests : Play
{
    static void StartRound()
    {
        // Seeding UnityEngine.Random makes the spawns draw the same values on each run.
        Start(2);
        Random.InitState(7);
        // Spawning must exist already, so this follows Start; later spawns use this x.
        Object.FindObjectOfType<Spawning>().spawnValues.x = 0;
    }

    static void AssertRoundEnded()
    {
        // A finished round has neither mover script left, the menu at full scale and the replay
        // collider at unit size.
        Assert.Null(Object.FindObjectOfType<moveLeft>());
        Assert.Null(Object.FindObjectOfType<MoveRight>());
        Assert.Equal(1, Of("menu").localScale.x, 2);
        Assert.Equal(Vector3.one, GameObject.Find("replayBtn").GetComponent<BoxCollider>().size);
    }

    [Fact]
    public void ObstaclesRiseAConeScoresAndALosingColliderBringsTheMenu()
    {
        StartRound();
        Run("wait 4");
        Assert.Equal(1, Count("log: 321"));
        Assert.InRange(Of("obstacle1(Clone)").position.y, -1.5f, 0);
        Assert.Equal("1", GameObject.Find("scoreTxt").GetComponent<tk2dTextMesh>().text);
        // From x 0, 0.3 s of right moves the character to 0.6, which is 2 units per second.
        Run("hold rightJump 0.3");
        Assert.Equal(0.6f, Of("character").position.x, 1);
        // Moving left for 0.9 s gives 0.6 - 1.8 = -1.2, where losing colliders rise, and turns the
        // character to 180 degrees.
        Run("hold leftJump 0.9", "wait 2");
        Assert.Equal(-1.2f, Of("character").position.x, 1);
        Assert.Equal(180, Of("character").eulerAngles.y);
        Run("wait 4");
        Assert.Null(GameObject.Find("character"));
        Assert.Equal(1, Count("sound: loseSound"));
        AssertRoundEnded();
        // Once the round is lost, the background stops moving.
        float stopped = Of("bg").position.y;
        Run("wait 1");
        Assert.Equal(stopped, Of("bg").position.y);
    }

    [Fact]
    public void AllThreeKindsRiseAndTenPointsWin()
    {
        StartRound();
        // 0.6 s right puts the character at x 1.2, the cone line, so it meets each cone.
        Run("hold rightJump 0.6");
        var kinds = new System.Collections.Generic.HashSet<string>();
        for (int step = 0; step < 37; step++)
        {
            Run("wait 1");
            // Only active objects are found, so a kind counts once a clone of it is present at one
            // of the one-second checks.
            kinds.UnionWith(new[] { "obstacle1(Clone)", "obstacle2(Clone)", "obstacle3(Clone)" }.Where(name => GameObject.Find(name) != null));
        }
        Assert.Equal(3, kinds.Count);
        Assert.Equal("10", GameObject.Find("scoreTxt").GetComponent<tk2dTextMesh>().text);
        InOrder("sound: tadaSound", "sound: welldone");
        Assert.Equal(0, Count("sound: loseSound"));
        AssertRoundEnded();
    }

    [Fact]
    public void TheEndMenuButtonsEachWorkOnce()
    {
        StartRound();
        manager.setLevel(3);
        manager.setConeName("cone1");
        destroyOnCollection.show = true;
        // Each button is clicked more than once, and the asserts below show a repeated click has
        // no further effect: the url opens once.
        Run("click replayBtn", "wait 1.5", "click rateBtn", "click rateBtn", "click replayBtn", "click replayBtn", "wait 1");
        Assert.Equal(1, Count("open url: https://play.google.com/store/apps/details?id=com.example.bakinggame"));
        // Replay clears the level and the cone name set above.
        Assert.Equal(0, manager.getLevel());
        Assert.Null(manager.getConeName());
        InOrder("ad: Unity ad shown", "load scene 2 (Spawning)");
        Assert.Equal(2, Count("load scene 2 (Spawning)"));
        destroyOnCollection.show = true;
        Run("wait 1.5", "click homeBtn", "click homeBtn", "wait 1");
        InOrder("load scene 2 (Spawning)", "ad: Unity ad shown", "load scene 0 (MainMenu)");
        Start(2);
        destroyOnCollection.show = true;
        // Next loads scene 3, whose loading screen goes on to scene 4 within the eight seconds.
        Run("wait 1.5", "click Next_Button", "wait 8");
        InOrder("load scene 3 (Scene7)", "load scene 4 (Scene2)");
    }
}
