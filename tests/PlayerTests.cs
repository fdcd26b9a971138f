/*
 * Exercises the player's movement keys, hiding, voice keys, death and the screen triggers that
 * move the camera. Velocities follow the frame length of 0.02 s, so one frame of gravity takes
 * 9.81 × 0.02 off a jump.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void WalksSprintsCrouchesAndJumpsOnceUntilTheFeetLand()
    {
        deplacement_player move = player.GetComponent<deplacement_player>();
        // The left arrow walks at 5 and flips the sprite; holding LeftShift raises this to 8 and
        // swaps the Marche sound for Sprint.
        Host.Press(KeyCode.LeftArrow);
        Host.Step(2);
        Assert.Equal(-5, body.velocity.x);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Assert.True(move.Marche.isPlaying);

        Host.Press(KeyCode.LeftShift);
        Host.Step(3);
        Assert.Equal(-8, body.velocity.x);
        Assert.True(move.Sprint.isPlaying);
        Assert.False(move.Marche.isPlaying);
        Host.Release(KeyCode.LeftShift);

        // With S then LeftControl held, speed halves to 2.5 and the capsule height halves from 2.3
        // to 1.15; both are restored two frames after release.
        Host.Press(KeyCode.S);
        Host.Step();
        Host.Press(KeyCode.LeftControl);
        Host.Step(2);
        Assert.Equal(-2.5f, body.velocity.x);
        Assert.Equal(1.15f, player.GetComponent<CapsuleCollider2D>().size.y, 3);
        Host.Release(KeyCode.S);
        Host.Release(KeyCode.LeftControl);
        Host.Release(KeyCode.LeftArrow);
        Host.Step(2);
        Assert.Equal(2.3f, player.GetComponent<CapsuleCollider2D>().size.y, 3);

        GameObject feet = player.transform.GetChild(0).gameObject;
        Host.Press(KeyCode.Space);
        Host.Step(2);
        Assert.True(move.isJumping);
        // The jump starts at 6 up; after one frame of gravity it reads 6 − 9.81 × 0.02 = 5.8038.
        Assert.Equal(6 - 9.81f * 0.02f, body.velocity.y, 3);
        // With the feet, the first child, off the ground and Space still held, no second jump
        // comes, and the speed falls below 5.
        Host.Untouch(feet, ground);
        Host.Step(10);
        Assert.True(body.velocity.y < 5);
        // Landing clears isJumping; on the next frame, with Space still down, the player jumps
        // again.
        Host.Touch(feet, ground);
        Host.Step();
        Assert.False(move.isJumping);
        Host.Step();
        Assert.True(move.isJumping);
        Assert.True(body.velocity.y > 5);
    }

    [Fact]
    public void SprintAndCrouchExcludeEachOther()
    {
        deplacement_player move = player.GetComponent<deplacement_player>();
        Host.Press(KeyCode.LeftShift);
        Host.Step();
        Host.Press(KeyCode.S);
        Host.Step();
        Assert.True(move.isSprinting);
        Assert.False(move.isCrouching);
        Host.Release(KeyCode.LeftShift);
        Host.Release(KeyCode.S);
        Host.Step();
        Host.Press(KeyCode.LeftControl);
        Host.Step();
        Host.Press(KeyCode.LeftShift);
        Host.Step();
        Assert.True(move.isCrouching);
        Assert.False(move.isSprinting);
    }

    [Fact]
    public void HidesInACachetteWithEAndShowsAgain()
    {
        // The arrow is held so the test shows a hidden player gets zero velocity. Hiding moves the
        // player to layer 8 at alpha 0.4; unhiding restores layer 0 and alpha 1.
        Host.Touch(player, GameObject.Find("Cachette"), true);
        Host.Press(KeyCode.RightArrow);
        Host.Tap(KeyCode.E);
        Assert.True(main.isHide);
        Assert.Equal(8, player.layer);
        Assert.Equal(0.4f, player.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(Vector2.zero, body.velocity);

        Host.Tap(KeyCode.E);
        Assert.False(main.isHide);
        Assert.Equal(0, player.layer);
        Assert.Equal(1, player.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void NoHidingWhileSpottedAndNoPhoneWhileHidden()
    {
        // Inside the enemy's cone E cannot hide; once the player is out of it hiding works, and A
        // then opens no phone.
        GameObject cone = enemy.transform.GetChild(0).gameObject;
        Host.Touch(player, GameObject.Find("Cachette"), true);
        Host.Touch(player, cone, true);
        Host.Tap(KeyCode.E);
        Assert.True(main.isSpotted);
        Assert.False(main.isHide);

        Host.Untouch(player, cone);
        Host.Tap(KeyCode.E);
        Assert.True(main.isHide);
        Host.Tap(KeyCode.A);
        Assert.False(phone.inTechno);
        Assert.False(menuTuto.activeSelf);
    }

    [Fact]
    public void VoiceKeysPlayTheirSounds()
    {
        Host.Tap(KeyCode.Alpha1);
        Host.Tap(KeyCode.Alpha2);
        Host.Tap(KeyCode.Alpha3);
        Assert.True(main.Follow_me.isPlaying);
        Assert.True(main.Disfollow_me.isPlaying);
        Assert.True(main.Salut.isPlaying);
    }

    [Fact]
    public void DeathPlaysOutFadesAndLoadsMort()
    {
        Animator fade = Get<Animator>("FadeTransitionScene");
        // The enemy's touch kills: Mort state, Dying sound and input off. The fade's end turns on
        // between 1.45 and 1.55 s, and Mort loads 1.4 to 1.5 s after that.
        Host.Touch(enemy, player);
        Host.Step();
        Assert.False(main.isAlive);
        Assert.True(InState(player, "Mort"));
        Assert.True(main.Dying.isPlaying);
        Assert.False(GameManager.IsInputEnabled);
        Host.Wait(1.45f);
        Assert.False(fade.GetBool("end"));
        Host.Wait(0.1f);
        Assert.True(fade.GetBool("end"));
        Host.Wait(1.4f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Host.Wait(0.1f);
        Assert.Equal("Mort", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void InputIsOffAfterDeath()
    {
        // After death, E, A and the arrow do nothing, even inside the Cachette.
        Host.Touch(player, GameObject.Find("Cachette"), true);
        Host.Touch(enemy, player);
        Host.Step();
        Host.Tap(KeyCode.E);
        Host.Tap(KeyCode.A);
        Host.Press(KeyCode.RightArrow);
        Host.Step(2);
        Assert.False(main.isHide);
        Assert.False(phone.inTechno);
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void CrossingScreenTriggersMovesTheCamera()
    {
        // The camera steps 18 in x per screen here: crossing Tableau 0 takes it from 0 to 18 and
        // sets numeroTableau to 1, and going back restores both. Tableau 4 leads to the lower
        // screen at x 72 = 4 × 18 and y −8.1, with numeroTableau 5.
        Cross(0);
        Assert.Equal(new Vector3(18, 0, -10), cam.transform.position);
        Assert.Equal(1, phone.numeroTableau);
        Cross(0, -1);
        Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);
        Assert.Equal(0, phone.numeroTableau);

        Host.Touch(player, GameObject.Find("Tableau 4"), true);
        Host.Step();
        Assert.Equal(new Vector3(72, -8.1f, -10), cam.transform.position);
        Assert.Equal(5, phone.numeroTableau);
    }
}
