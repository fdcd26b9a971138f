/*
 * Drives the grinder screen of GameScene: captives spawning on a timer, E at the grinder stopping
 * and restarting it with its four belts, captives and the player meeting the grinder and the
 * belts, captive dialogue by number keys, and the captive door, cage and exit button, which each
 * act only once.
 */
using UnityEngine;
using Xunit;

public class GrinderTests : GameTest
{
    /// <summary>
    /// Index 0 gives "Tapis haut 1", 1 gives "Tapis haut 2", 2 gives "Tapis bas 1" and 3 gives
    /// "Tapis bas 2".
    /// </summary>
    GameObject Belt(int i) => GameObject.Find(i < 2 ? "Tapis haut " + (i + 1) : "Tapis bas " + (i - 1));

    [Fact]
    public void GrinderSpawnsCaptivesByTurnsAndEStopsAndRestartsItWithItsBelts()
    {
        // The first captive appears just after 3 s at x 65; the next comes 3 s later at x 79,
        // turned to 180, so spawns alternate sides.
        Host.Wait(3.05f);
        GameObject first = GameObject.Find("Captif(Clone)");
        Assert.Equal(65, first.transform.position.x);
        // Renaming each found clone stops the next GameObject.Find("Captif(Clone)") from returning
        // it again, so a later find only sees a newer spawn.
        first.name = "first";
        Host.Wait(3);
        GameObject second = GameObject.Find("Captif(Clone)");
        Assert.Equal(79, second.transform.position.x);
        Assert.Equal(180, second.transform.rotation.eulerAngles.y);
        second.name = "second";

        // E at the grinder shows the prompt on the player's second child, clears isWorking,
        // silences Mixer and stops all four belts; no captive arrives in the next 6 s.
        GameObject grinder = UseAt("Broyeur");
        Assert.True(player.transform.GetChild(1).GetComponent<MeshRenderer>().enabled);
        Assert.False(grinder.GetComponent<Animator>().GetBool("isWorking"));
        Assert.False(grinder.GetComponent<main_broyeur>().Mixer.isPlaying);
        for (int i = 0; i < 4; i++) Assert.False(Belt(i).GetComponent<main_tapis>().isWorking);
        Host.Wait(6);
        Assert.Null(GameObject.Find("Captif(Clone)"));

        // A second E restarts the belts, and a captive is back within 3 s.
        Host.Tap(KeyCode.E);
        for (int i = 0; i < 4; i++) Assert.True(Belt(i).GetComponent<main_tapis>().isWorking);
        Host.Wait(3);
        Assert.NotNull(GameObject.Find("Captif(Clone)"));
    }

    [Fact]
    public void SwitchingTheGrinderOffAndOnWithinAWaitKeepsOneSpawnChain()
    {
        // The grinder goes off and on about 1 s in. At 3.1 s, past the first 3 s mark, the test
        // expects no captive; one appears in the following second, about 3 s after the restart.
        Host.Wait(1);
        UseAt("Broyeur");
        Host.Tap(KeyCode.E);
        Host.Wait(2.1f);
        Assert.Null(GameObject.Find("Captif(Clone)"));
        Host.Wait(1);
        Assert.NotNull(GameObject.Find("Captif(Clone)"));
    }

    [Fact]
    public void ACaptiveFallingInIsDestroyedWithASplash()
    {
        Host.Wait(3.05f);
        GameObject grinder = GameObject.Find("Broyeur");
        Host.Touch(GameObject.Find("Captif(Clone)"), grinder, true);
        Host.Step();
        Assert.True(grinder.GetComponent<main_broyeur>().corpMixer.isPlaying);
        Assert.True(InState(grinder.transform.GetChild(3).gameObject, "eclabousure_gicle"));
        Assert.Null(GameObject.Find("Captif(Clone)"));
    }

    /// <summary>
    /// At y −10 the player is above the grinder and dies on contact; at −12, the height StandAt
    /// uses, it survives.
    /// </summary>
    [Theory]
    [InlineData(-10, false)]
    [InlineData(-12, true)]
    public void GrinderKillsOnlyAPlayerComingFromAbove(float y, bool alive)
    {
        player.transform.position = new Vector3(72, y, 0);
        Host.Touch(player, GameObject.Find("Broyeur"), true);
        Host.Step();
        Assert.Equal(alive, main.isAlive);
    }

    [Fact]
    public void WorkingBeltsPushThePlayerAndCarryCaptivesStoppedOnesDoNot()
    {
        Host.Wait(3.05f);
        GameObject captive = GameObject.Find("Captif(Clone)");
        Rigidbody2D captiveBody = captive.GetComponent<Rigidbody2D>();
        // Working belts set the player's x velocity and the captive's velocity to 2 and start
        // isMoving; at 0.02 s a frame, one more frame moves the captive 2 × 0.02 = 0.04.
        StandAt(66);
        Host.Touch(player, Belt(0));
        Host.Touch(captive, Belt(0));
        Host.Step(3);
        Assert.Equal(2, body.velocity.x, 3);
        Assert.Equal(new Vector2(2, 0), captiveBody.velocity);
        Assert.True(captive.GetComponent<Animator>().GetBool("isMoving"));
        float x = captive.transform.position.x;
        Host.Step();
        Assert.Equal(x + 0.04f, captive.transform.position.x, 3);

        // With the grinder switched off, the same belt contacts leave both velocities at zero.
        Host.Untouch(player, Belt(0));
        UseAt("Broyeur");
        Host.Touch(player, Belt(0));
        Host.Step(3);
        Assert.Equal(0, body.velocity.x);
        Assert.Equal(Vector2.zero, captiveBody.velocity);
    }

    [Fact]
    public void CaptiveGreetedWithThreeAnswersAndLeavesOnOne()
    {
        Host.Wait(3.05f);
        GameObject captive = GameObject.Find("Captif(Clone)");
        main_captifs captifs = captive.GetComponent<main_captifs>();
        // Touching the captive's first child lets number keys talk to it; Alpha1 before any
        // greeting brings no Ok_following, and the captive stays.
        Host.Touch(player, captive.transform.GetChild(0).gameObject, true);
        Host.Tap(KeyCode.Alpha1);
        Host.Wait(1.1f);
        Assert.False(captifs.Ok_following.isPlaying);
        Assert.NotNull(GameObject.Find("Captif(Clone)"));

        // Alpha3 greets, and Salut answers half a second later, not at once; Alpha1 then gets
        // Ok_following after another half second, and the captive is gone half a second after
        // that.
        Host.Tap(KeyCode.Alpha3);
        Assert.False(captifs.Salut.isPlaying);
        Host.Wait(0.5f);
        Assert.True(captifs.Salut.isPlaying);
        Host.Tap(KeyCode.Alpha1);
        Host.Wait(0.5f);
        Assert.True(captifs.Ok_following.isPlaying);
        Assert.NotNull(GameObject.Find("Captif(Clone)"));
        Host.Wait(0.5f);
        Assert.Null(GameObject.Find("Captif(Clone)"));
    }

    [Fact]
    public void CaptiveDoorOpensOnceAndFreesOneCaptive()
    {
        // The door reaches its ouvert state and frees one captive at the door's x; a second E
        // frees no other.
        GameObject door = UseAt("Porte captifs");
        Assert.True(InState(door, "ouvert"));
        GameObject freed = GameObject.Find("Captif(Clone)");
        Assert.Equal(door.transform.position.x, freed.transform.position.x);
        freed.name = "freed";
        Assert.Null(GameObject.Find("Captif(Clone)"));
        Host.Tap(KeyCode.E);
        Assert.Null(GameObject.Find("Captif(Clone)"));
    }

    [Fact]
    public void CageOpensForGoodAndShowsNoPromptOnceOpen()
    {
        GameObject cage = UseAt("Cage");
        MeshRenderer prompt = player.transform.GetChild(1).GetComponent<MeshRenderer>();
        Assert.True(cage.GetComponent<Animator>().GetBool("isOpen"));
        // Leaving and re-entering the open cage's trigger shows no prompt, and isOpen stays set.
        Host.Untouch(player, cage);
        Host.Touch(player, cage, true);
        Host.Step(2);
        Assert.False(prompt.enabled);
        Assert.True(cage.GetComponent<Animator>().GetBool("isOpen"));
    }

    [Fact]
    public void ExitButtonOpensTheTrappeOnce()
    {
        GameObject button = UseAt("Bouton sortie");
        GameObject trappe = GameObject.Find("Trappe");
        Assert.True(InState(trappe, "Ouverture"));
        Assert.True(button.GetComponent<main_buttonExit>().openTrappe.isPlaying);
        // Half a second into Ouverture a second E does not restart it: normalized time stays past
        // halfway.
        Host.Wait(0.5f);
        Host.Tap(KeyCode.E);
        Assert.True(trappe.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.5f);
    }
}
