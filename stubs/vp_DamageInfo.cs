// Stand-in for the first-person kit's damage message (vp_DamageInfo) and the kit's damage receiver on
// the player, which are not served here: the receiver lowers its health by the damage and logs it.
using UnityEngine;

public class vp_DamageInfo
{
    internal readonly float damage;
    internal readonly Transform source;

    public vp_DamageInfo(float damage, Transform source)
    {
        this.damage = damage;
        this.source = source;
    }
}

public class vp_DamageReceiver : MonoBehaviour
{
    public float health = 1;

    public virtual void Damage(vp_DamageInfo info)
    {
        health -= info.damage;
        Engine.Log(gameObject.name + " takes " + info.damage + " damage from " + info.source.gameObject.name + ", health " + health);
    }
}
