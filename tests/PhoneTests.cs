/*
 * Checks the phone on the camera's main_technologie. Successive A presses step it from a level's
 * tutorial to its device list, where arrows pick a device that blinks, and then trigger that
 * device. The lift, the door and the crate drop are then checked for what each does when
 * triggered.
 */
using UnityEngine;
using Xunit;

public class PhoneTests : GameTest
{
    [Fact]
    public void PhoneShowsTheTutorialThenTheListAndTriggersTheSelectedDevice()
    {
        // Shift stays held through the phone steps, and it is released before the walking speed is
        // checked.
        Host.Press(KeyCode.LeftShift);
        Host.Step();
        Host.Tap(KeyCode.A);
        Assert.True(menuTuto.activeSelf);
        Assert.Equal("tuto_bouton", menuTuto.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite.name);

        Host.Tap(KeyCode.A);
        Assert.False(menuTuto.activeSelf);
        Assert.True(phone.inChoosingMecanism);
        // Within 0.2 s the selected device blinks down to alpha 0.3; while the list is open, the
        // right arrow moves nobody.
        Host.Wait(0.2f);
        Assert.Equal(0.3f, Alpha("tab1_ascenseur_1"));
        Host.Press(KeyCode.RightArrow);
        Host.Step(2);
        Assert.Equal(0, body.velocity.x);
        Host.Release(KeyCode.RightArrow);

        // The third A closes the list and starts the lift's audioStart; within 0.3 s its alpha is
        // back to 1, and walking resumes at the normal speed of 5.
        Host.Tap(KeyCode.A);
        Assert.False(phone.inChoosingMecanism);
        Assert.True(Get<main_ascenseur>("tab1_ascenseur_1").audioStart.isPlaying);
        Host.Wait(0.3f);
        Assert.Equal(1, Alpha("tab1_ascenseur_1"));
        Host.Release(KeyCode.LeftShift);
        Host.Press(KeyCode.RightArrow);
        Host.Step(2);
        Assert.Equal(5, body.velocity.x);

        // After an A pressed from a crouch, the held right arrow still gives no walk once S is up.
        Host.Press(KeyCode.S);
        Host.Step();
        Host.Tap(KeyCode.A);
        Host.Release(KeyCode.S);
        Host.Step(2);
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void LevelThreeListsFourDevicesWithoutTutorialAndTheArrowsWrap()
    {
        // Crossing three screen triggers reaches level three, where the first A goes straight to
        // the list with no tutorial.
        Cross(0);
        Cross(1);
        Cross(2);
        Host.Tap(KeyCode.A);
        Assert.False(menuTuto.activeSelf);
        Assert.True(phone.inChoosingMecanism);

        // Left from the first device wraps to tab4_PorteTechno with a bipSwitch sound while
        // tab4_lacher_caisse_1 returns to 1; right wraps back.
        Host.Tap(KeyCode.LeftArrow);
        Assert.True(phone.bipSwitch.isPlaying);
        Host.Wait(0.2f);
        Assert.Equal(0.3f, Alpha("tab4_PorteTechno"));
        Assert.Equal(1, Alpha("tab4_lacher_caisse_1"));
        Host.Tap(KeyCode.RightArrow);
        Host.Wait(0.2f);
        Assert.Equal(1, Alpha("tab4_PorteTechno"));
        Assert.Equal(0.3f, Alpha("tab4_lacher_caisse_1"));
    }

    [Fact]
    public void LiftRisesAtFivePerSecondAndComesBackNextTime()
    {
        GameObject lift = GameObject.Find("tab1_ascenseur_1");
        main_ascenseur ascenseur = lift.GetComponent<main_ascenseur>();
        // Tutorial, list, trigger. From −4 to 2 is 6 units, 1.2 s at 5 per second: y is near −1.3
        // after the first half second and at 2 within 1.3 s, when audioEnd replaces audioStart.
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Host.Wait(0.5f);
        Assert.Equal(-1.3f, lift.transform.position.y, 1);
        Host.Wait(0.8f);
        Assert.Equal(2, lift.transform.position.y, 3);
        Assert.True(ascenseur.audioEnd.isPlaying);
        Assert.False(ascenseur.audioStart.isPlaying);

        // With the tutorial already seen, two presses, list and trigger, send it back to −4 in the
        // same time.
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Host.Wait(1.3f);
        Assert.Equal(-4, lift.transform.position.y, 3);
    }

    [Fact]
    public void ALiftCallDuringAMoveIsIgnored()
    {
        GameObject lift = GameObject.Find("tab1_ascenseur_1");
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Host.Wait(0.3f);
        // This call lands mid-climb; a second later the lift rests at 2, so the call neither
        // reversed it nor sent it back.
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Host.Wait(1);
        Assert.Equal(2, lift.transform.position.y, 3);
    }

    [Fact]
    public void DoorOpensFromThePhoneWithItsWallBlinking()
    {
        Cross(0);
        Cross(1);
        // Level two's tutorial is tuto_porte; while the door is selected, the wall Mur blinks to
        // 0.3, and triggering opens tab3_PorteTechno and restores Mur to 1.
        Host.Tap(KeyCode.A);
        Assert.Equal("tuto_porte", menuTuto.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite.name);
        Host.Tap(KeyCode.A);
        Host.Wait(0.2f);
        Assert.Equal(0.3f, Alpha("Mur"));
        Host.Tap(KeyCode.A);
        Assert.True(Get<Animator>("tab3_PorteTechno").GetBool("isOpen"));
        Assert.Equal(1, Alpha("Mur"));
    }

    [Fact]
    public void DroppedCrateKillsThePlayerItFallsOnAndStopsOnTheGround()
    {
        Cross(0);
        GameObject holder = GameObject.Find("tab2_lacher_caisse_1");
        GameObject crate = holder.transform.GetChild(0).gameObject;
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Host.Tap(KeyCode.A);
        Assert.True(holder.GetComponent<Animator>().GetBool("isOpen"));
        Host.Step(10);
        Assert.True(crate.GetComponent<Rigidbody2D>().velocity.y < 0);

        // A falling crate kills the player, plays breakSound and sets isBreak; once on the ground
        // its y stays put and its BoxCollider2D is off.
        Host.Touch(crate, player);
        Host.Step();
        Assert.False(main.isAlive);
        Assert.True(crate.GetComponent<caisse_break>().breakSound.isPlaying);
        Assert.True(crate.GetComponent<Animator>().GetBool("isBreak"));

        Host.Untouch(crate, player);
        Host.Touch(crate, ground);
        Host.Step();
        float y = crate.transform.position.y;
        Host.Step(10);
        Assert.Equal(y, crate.transform.position.y);
        Assert.False(crate.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void ARestingCrateDoesNotKill()
    {
        // A crate at rest that touches the player still plays breakSound but leaves the player
        // alive.
        GameObject crate = GameObject.Find("Caisse");
        Host.Touch(crate, player);
        Host.Step();
        Assert.True(crate.GetComponent<caisse_break>().breakSound.isPlaying);
        Assert.True(main.isAlive);
    }
}
