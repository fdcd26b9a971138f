/*
 * Checks GameScene's enemies against the frame clock: where the patroller stands and faces over
 * time, how contact with its first child (the one carrying DetectionEnemy) starts an alert and a
 * chase and when that chase ends, and which player wakes the sleeping enemy.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void PatrolsToPointAWaitsThenTurnsToPointB()
    {
        deplacement_enemy patrol = enemy.GetComponent<deplacement_enemy>();
        Host.Wait(1);
        Assert.Equal(20, enemy.transform.position.x, 1);
        Assert.Equal(0, enemy.transform.rotation.eulerAngles.y);
        Assert.True(patrol.walk.isPlaying);

        // After 4.6 s of waiting it has stopped at x 13 with the walk sound off, and it stays
        // there until at least 6.4 s; by 6.9 s it heads back, turned to 180 together with its
        // child.
        Host.Wait(3.6f);
        Assert.Equal(13, enemy.transform.position.x);
        Assert.False(patrol.walk.isPlaying);
        Host.Wait(1.8f);
        Assert.Equal(13, enemy.transform.position.x);
        Host.Wait(0.5f);
        Assert.True(enemy.transform.position.x > 13);
        Assert.Equal(180, enemy.transform.rotation.eulerAngles.y);
        Assert.Equal(180, enemy.transform.GetChild(0).rotation.eulerAngles.y);
    }

    [Fact]
    public void SpotsAndChasesThePlayerAndACrateDestroysIt()
    {
        Host.Touch(player, enemy.transform.GetChild(0).gameObject, true);
        Host.Step(3);
        Assert.True(enemy.transform.GetChild(0).GetComponent<DetectionEnemy>().alertSpotted.isPlaying);
        Assert.True(main.isSpotted);
        Assert.True(enemy.GetComponent<MainEnemy>().inChase);
        float x = enemy.transform.position.x;
        Host.Wait(1);
        // The chase covers 3.5 units a second toward smaller x, so one second ends at x − 3.5,
        // checked to two decimals.
        Assert.Equal(x - 3.5f, enemy.transform.position.x, 2);

        Host.Touch(enemy, GameObject.Find("Caisse"));
        Host.Step();
        Assert.Null(GameObject.Find("Ennemi"));
    }

    [Fact]
    public void ChaseEndsFiveSecondsAfterThePlayerLeavesTheCone()
    {
        GameObject cone = enemy.transform.GetChild(0).gameObject;
        Host.Touch(player, cone, true);
        Host.Step(3);
        Host.Untouch(player, cone);
        Host.Step();
        Assert.False(main.isSpotted);
        // isSpotted clears one frame after leaving, but the chase lasts five seconds: it is still
        // on at 4.9 s and off by 5.1 s.
        Host.Wait(4.9f);
        Assert.True(enemy.GetComponent<MainEnemy>().inChase);
        Host.Wait(0.2f);
        Assert.False(enemy.GetComponent<MainEnemy>().inChase);
    }

    [Fact]
    public void ADeadPlayerInTheConeIsNotChased()
    {
        // The enemy's touch kills the player first, so the later cone contact starts no chase.
        Host.Touch(enemy, player);
        Host.Step();
        Host.Touch(player, enemy.transform.GetChild(0).gameObject, true);
        Host.Step(5);
        Assert.False(enemy.GetComponent<MainEnemy>().inChase);
    }

    [Fact]
    public void SleepingEnemyWakesOnAStandingPlayerButNotACrouchingOne()
    {
        GameObject sleeper = GameObject.Find("Ennemi endormi");
        // Holding S crouches; a crouched player in the sleeper's trigger stays alive, and standing
        // up gets it killed within two frames.
        Host.Press(KeyCode.S);
        Host.Step();
        Host.Touch(player, sleeper, true);
        Host.Step(3);
        Assert.True(main.isAlive);

        Host.Release(KeyCode.S);
        Host.Step(2);
        Assert.False(main.isAlive);
        Assert.True(InState(sleeper, "wakeUp"));
        Assert.True(sleeper.GetComponent<enemy_endormi>().spotted.isPlaying);
    }
}
