/*
 * Plays scene 1 and checks the machine-gun enemy: its shot count and damage, the flame and hit
 * sound for each shot, and when it holds fire. It also checks that two presses of the player's
 * weapon with no time between them spawn one bullet.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void EnemyFiresAtTheFireRateWithTheDamageForItsTag()
    {
        Start("1");
        string output = Run("wait 1");
        int shots = Count(output, "Player takes 0.01 damage from MachineGunEnemy");
        Assert.InRange(shots, 4, 5);
        Assert.Equal(shots, Count(output, "Instantiate flame(Clone) at (0.00, 1.20, 1.00)"));
        Assert.Equal(shots, Count(output, "AudioSource.PlayOneShot(playerHit1, 5)"));
        // With five shots the player's health ends at 1 - 0.05 = 0.95, compared to four decimals.
        Assert.Equal(1 - 0.01f * shots, Script<vp_DamageReceiver>("Player").health, 4);
        Assert.True(Script<StaticEnemyAI1>("MachineGunEnemy").model.animation.IsPlaying("fireStanding"));

        GameObject enemy = GameObject.Find("MachineGunEnemy");
        enemy.tag = "PistolEnemy";
        // Start is called again because the damage per shot is read from the tag there; after the
        // retag, each hit deals 0.005.
        enemy.Get<StaticEnemyAI1>().Start();
        Assert.Contains("Player takes 0.005 damage", Run("wait 0.5"));
    }

    [Fact]
    public void EnemyHoldsFireOutOfRangeOrWhenBlocked()
    {
        Start("1");
        GameObject.Find("Player").transform.position = new Vector3(0, 0, 100);
        string output = Run("wait 0.5");
        Assert.DoesNotContain("flame", output);
        Assert.DoesNotContain("Damage", output);
        Assert.True(Script<StaticEnemyAI1>("MachineGunEnemy").model.animation.IsPlaying("pointingGun"));

        Start("1");
        GameObject wall = new GameObject("Wall");
        // The wall sphere of radius 3 is placed on the enemy's line of fire, and the enemy must
        // not shoot through it.
        wall.transform.position = new Vector3(0, 1, 10);
        ((Collider)wall.AddComponent(typeof(Collider))).radius = 3;
        output = Run("wait 0.5");
        Assert.DoesNotContain("flame", output);
        Assert.DoesNotContain("Damage", output);
    }

    [Fact]
    public void WeaponFiresOneBulletTowardThePlayer()
    {
        Start("1");
        string output = Run("key Space", "key Space");
        Assert.Equal(1, Count(output, "Instantiate bullet(Clone)"));
        Assert.Contains("Instantiate bullet(Clone) at (5.00, 1.20, 6.00) facing (3.61, 0.00, 0.00)", output);
    }
}
