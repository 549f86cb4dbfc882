/*
 * Drives the game through Host.Play lines and checks scene names, object states, labels and
 * playing sounds. Each test resets the statics that outlive scene loads and earlier tests, then
 * calls Host.Start to rebuild the menu. Waits run at 60 frames a second, so "wait 1" lets
 * one-second delays such as a scene change fall due.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the scripts' statics, run one at a time.
public class GameTests
{
    /// <summary>
    /// Listings are dropped; the tests read the objects directly.
    /// </summary>
    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Play(line);
        }
    }

    static string Label(string name) => Host.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Null when silent, so Assert.Null checks that no sound started.
    /// </summary>
    static string Playing(string name)
    {
        AudioSource sound = Host.Find(name).GetComponent<AudioSource>();
        return sound.isPlaying ? sound.clip.name : null;
    }

    // Through the menu and the how-to-play screen into a level.
    static void StartLevel(int level)
    {
        // The level set here is the one the how-to-play screen leads into; with 3, the next goal
        // leads to the Ending.
        StartMenu.check = true;
        PlayerMove.level = level;
        PlayerMove.deathcount = 0;
        Application.hasQuit = false;
        Host.Start();
        // Return and a second's wait twice: menu to how-to-play, then how-to-play to the level.
        Play("Return", "wait 1", "Return", "wait 1");
    }

    [Fact]
    public void StartMenuChoosesStartOrExit()
    {
        StartMenu.check = true;
        Application.hasQuit = false;
        Host.Start();
        Play("DownArrow");
        Assert.True(Host.Find("Exit(On)").activeSelf);
        Assert.False(Host.Find("Start(On)").activeSelf);
        Play("UpArrow", "Return");
        Assert.True(Host.Find("Start(On)").activeSelf);
        Assert.Equal("enter", Playing("Menu"));
        Play("wait 1");
        Assert.Equal("How_To_Play", SceneManager.activeScene);

        // A second run from a fresh menu, where DownArrow and Return choose Exit.
        Host.Start();
        Play("DownArrow", "Return", "wait 1");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HowToPlayLeadsToTheFirstLevel()
    {
        StartLevel(1);
        Assert.Equal("Level_1", SceneManager.activeScene);
    }

    [Fact]
    public void ArrowsMoveAndTurnThePlayer()
    {
        StartLevel(1);
        GameObject player = Host.Find("Player");
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Animator animator = player.GetComponent<Animator>();
        Play("RightArrow UpArrow");
        // Both arrows held for one frame give 15 on each axis.
        Assert.Equal(new Vector2(15, 15), body.velocity);
        Assert.True(animator.GetBool("IsMoved"));
        // The opposite arrows, then six idle frames, leave the player still and facing left.
        Play("LeftArrow DownArrow", "wait 0.1");
        Assert.Equal(new Vector2(0, 0), body.velocity);
        Assert.False(animator.GetBool("IsMoved"));
        Assert.Equal(-1, player.transform.localScale.x);
    }

    [Fact]
    public void TheSpikeKillsAndTheWallDoesNot()
    {
        StartLevel(1);
        GameObject player = Host.Find("Player");
        // Moved off the start so the respawn to (0, 0) shows.
        player.transform.position = new Vector3(2, 1, 0);
        Play("touch Player Wall");
        Assert.Null(Playing("Player"));
        Play("touch Player Spike");
        Assert.Equal("hit", Playing("Player"));
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
        Assert.Equal("Deaths : 1", Label("Deathcount"));
    }

    [Fact]
    public void TheSavePointBecomesTheRespawn()
    {
        StartLevel(1);
        Play("touch Player SavePoint");
        Assert.Equal("savepoint", Playing("Player"));
        Assert.Null(Host.Find("SavePoint"));
        Play("touch Player Mover");
        Assert.Equal(new Vector3(5, 0, 0), Host.Find("Player").transform.position);
    }

    [Fact]
    public void TheGoalLeadsToTheNextLevelAndLastToTheEnding()
    {
        StartLevel(1);
        // Dying first carries a death count into Level_2; 0.9 s is 54 frames, short of the delay,
        // and 0.1 s more reaches 60.
        Play("touch Player Spike", "touch Player Goal", "wait 0.9");
        Assert.Equal("gameclear", Playing("Player"));
        Assert.Equal("Level_1", SceneManager.activeScene);
        Play("wait 0.1");
        Assert.Equal("Level_2", SceneManager.activeScene);
        Assert.Equal("Level : 2", Label("Level"));
        Assert.Equal("Deaths : 1", Label("Deathcount"));
        // Two more goals pass through Level_3 to the Ending.
        Play("touch Player Goal", "wait 1", "touch Player Goal", "wait 1");
        Assert.Equal("Ending", SceneManager.activeScene);
    }

    [Fact]
    public void ObstaclesMoveAndTurnAtTheWall()
    {
        StartLevel(1);
        Play("wait 0.1");
        // Six frames move each obstacle 0.9 along its axis; after the wall turns them, six more
        // bring them back to the start.
        Assert.Equal(3 - 0.9f, Host.Find("Mover").transform.position.y, 3);
        Assert.Equal(6 - 0.9f, Host.Find("SideMover").transform.position.x, 3);
        Play("touch Mover Wall", "touch SideMover Wall", "wait 0.1");
        Assert.Equal(3, Host.Find("Mover").transform.position.y, 3);
        Assert.Equal(6, Host.Find("SideMover").transform.position.x, 3);
    }

    [Fact]
    public void ReturnQuitsTheEnding()
    {
        StartLevel(3);
        Play("touch Player Goal", "wait 1", "Return");
        Assert.Equal("enter", Playing("Ending"));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void AMistypedLineIsSkipped()
    {
        StartMenu.check = true;
        Host.Start();
        // Neither line plays a frame, so the wait after shows no scene change and no sound.
        Assert.StartsWith("Names no known key", Host.Play("Return Jump"));
        Assert.StartsWith("Names no known key", Host.Play("touch Menu Ghost"));
        Play("wait 1");
        Assert.Equal("StartMenu", SceneManager.activeScene);
        Assert.Null(Playing("Menu"));
    }
}
