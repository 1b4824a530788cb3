/*
 * Drives a stationary gun enemy that turns toward the player and shoots while the player is in
 * sight. Each frame, Update checks whether the player is within detectionRange, turns the model to
 * face them, and casts three rays from the head, belly and foot points; if any ray hits an object
 * whose parent is tagged Player, it calls BulletFire. BulletFire limits the shot rate and splits
 * shots into bursts of 15 with a pause between them, and each shot runs Attack, which casts the
 * same rays again and sends a "Damage" message to the first player collider it finds. A
 * full-screen blood texture is drawn by OnGUI whenever isDrawBloodTexture is set.
 */
using UnityEngine;

[System.Serializable]
public class StaticEnemyAI1 : MonoBehaviour
{
    public AnimationClip walkAnim;
    public AnimationClip runAnim;
    public AnimationClip pointingGunAnim;
    public AnimationClip fireStandingAnim;
    public AnimationClip fireWalkingAnim;
    public AnimationClip fireRunningAnim;
    public AnimationClip fireSittingAnim;
    public AnimationClip fromStandToSquatAnim;
    public AnimationClip fromSquatToStandAnim;
    public AnimationClip dyingonBackAnim;
    public AnimationClip dyingOnBeltAnim;
    public AnimationClip idleAnim;
    public AnimationClip attackAnim;
    public GameObject damageGO;

    public GameObject prefebRLParticalenemy;
    public GameObject rlRocketenemy;
    GameObject prefebRL;

    public Transform bullet;
    public Transform bulletPosition;
    public AudioClip enemyAudio;
    private float nextFire;
    public float fireRate = 0.2f;
    private float bulletSpeed = 5.0f;


    int stopMiniTankFireing;
    int countBullets;
    bool isMachineFire;

    public AudioClip zombieFootStep;

    public AudioClip zombieAttack1;

    public AudioClip zombieAttack2;

    public AudioClip playerHit1;

    public AudioClip playerHit2;

    public AudioClip enemyDie1;

    public AudioClip enemyDie2;

    public Transform player;
    public Transform model;
    Transform _me;

    public Transform enemyForDist;
    public Transform playerForDist;

    public Transform checkHitByEnemy;

    public Transform flamePos;

    float tempspeed;
    //velocity
    public float localSpeed = 5.0f;
    //Distance we attack
    public float attackDist = 5;

    float time;

    float alpha;

    bool isZombieHit = false;

    bool isZombieRun = false;

    public static bool isZombieHitPlayer;

    public bool isDrawBloodTexture = false;

    bool ismoving = false;

    public Texture bloodTexture;

    public int enemyActivationDistance = 40;
    public GameObject flame;

    int Distanc;

    public int detectionRange;

    int numBulletsToDie;
    int bulletsHit;
    bool isDead = false;

    int health;
    float bulletDamage;

    public Transform head_rayCast;

    public Transform belly_rayCast;
    public Transform foot_rayCast;

    public virtual void OnDestroy()
    {

    }

    public virtual void Start()
    {
        // Gravity is switched off, and the rigidbody is frozen completely once a dying animation
        // plays.
        gameObject.rigidbody.useGravity = false;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        tempspeed = localSpeed;
        // The integer overload excludes the maximum, so this gives 2 or 3.
        numBulletsToDie = Random.Range(2, 4);
        health = 100;
        // Any other tag leaves bulletDamage at 0, so shots then send zero damage.
        if (gameObject.tag == "MachineGunEnemy")
            bulletDamage = 0.01f;
        else if (gameObject.tag == "PistolEnemy")
            bulletDamage = 0.005f;
        isDead = false;
        // The first shot cannot happen until fireRate seconds after Start.
        nextFire = Time.time + fireRate;
    }



    public virtual void Update()
    {

        if (isDead == false)
        {

            // The distance is truncated, so 9.9 becomes 9 and counts as inside a range of 10.
            Distanc = (int)Vector3.Distance(player.position, transform.position);

            if (Distanc < detectionRange)
            {

                // Slerp by deltaTime times 9 turns the model gradually, and the next line zeroes
                // pitch and roll so the enemy only turns around its vertical axis.
                model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9.0f);
                model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);

                bool isSearchingforFoundPlayer = false;
                RaycastHit hit = new RaycastHit();
                RaycastHit hit1 = new RaycastHit();
                RaycastHit hit2 = new RaycastHit();

                // The rays have no length limit, but they stop at the first collider, so a wall
                // between the enemy and the player blocks detection.
                if (Physics.Raycast(head_rayCast.position, head_rayCast.forward, out hit))
                {
                    Debug.DrawLine(head_rayCast.position, hit.point, Color.green);

                    // Detection tests the parent's tag, while Attack tests the hit collider's own
                    // tag for Player or MainCamera, so a shot can play without sending damage.
                    if (hit.collider.gameObject.transform.parent != null && hit.collider.gameObject.transform.parent.tag == "Player")
                    {
                        isSearchingforFoundPlayer = true;
                    }
                }

                if (Physics.Raycast(belly_rayCast.position, belly_rayCast.forward, out hit1))
                {
                    Debug.DrawLine(belly_rayCast.position, hit1.point, Color.blue);
                    if (hit1.collider.gameObject.transform.parent != null && hit1.collider.gameObject.transform.parent.tag == "Player")
                    {
                        isSearchingforFoundPlayer = true;
                    }
                }

                if (Physics.Raycast(foot_rayCast.position, foot_rayCast.forward, out hit2))
                {
                    Debug.DrawLine(foot_rayCast.position, hit2.point, Color.white);
                    if (hit2.collider.gameObject.transform.parent != null && hit2.collider.gameObject.transform.parent.tag == "Player")
                    {
                        isSearchingforFoundPlayer = true;
                    }
                }
                if (isSearchingforFoundPlayer)
                {
                    BulletFire();
                }
                else
                {
                    // Stops any repeating Attack or Spark calls that were started with Invoke by
                    // name once the player is out of sight.
                    CancelInvoke("Attack");
                    CancelInvoke("Spark");
                    model.animation.Play(pointingGunAnim.name);
                }
            }

            else
            {
                CancelInvoke("Attack");
                CancelInvoke("Spark");
                model.animation.Play(pointingGunAnim.name);
                isDrawBloodTexture = false;

            }

            // Checked every frame, even when the player is out of range, so a dying enemy is
            // always frozen in place and stops its flashes.
            if (model.animation.IsPlaying(dyingonBackAnim.name) || model.animation.IsPlaying(dyingOnBeltAnim.name))
            {
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                isDrawBloodTexture = false;
                ismoving = false;
                CancelInvoke("Spark");
            }
        }
    }

    public virtual void OnGUI()
    {
        if (isDrawBloodTexture)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloodTexture);
    }


    public virtual void Attack()
    {
        if (isDead == false)
        {
            Spark();
            model.animation.Play(fireStandingAnim.name);
            RaycastHit hit = new RaycastHit();

            vp_DamageInfo dmgMessage = null;
            // The rays are checked from head to foot, and the returns mean at most one Damage
            // message is sent per shot.
            if (Physics.Raycast(head_rayCast.position, head_rayCast.forward, out hit))
            {
                if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
                {
                    dmgMessage = new vp_DamageInfo(bulletDamage, transform);
                    // Damage goes to the parent of the hit collider, so the player's colliders
                    // must have a parent that handles "Damage".
                    hit.collider.gameObject.transform.parent.SendMessage("Damage", dmgMessage);
                    return;
                }
            }
            if (Physics.Raycast(belly_rayCast.position, belly_rayCast.forward, out hit))
            {
                if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
                {
                    dmgMessage = new vp_DamageInfo(bulletDamage, transform);
                    hit.collider.gameObject.transform.parent.SendMessage("Damage", dmgMessage);
                    return;
                }
            }
            if (Physics.Raycast(foot_rayCast.position, foot_rayCast.forward, out hit))
            {
                if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
                {
                    dmgMessage = new vp_DamageInfo(bulletDamage, transform);
                    hit.collider.gameObject.transform.parent.SendMessage("Damage", dmgMessage);
                }
            }
        }
    }

    public virtual void PlayerHit()
    {
        if (isDead == false)
        {
            // The volume scale of 5 makes this louder than the clip's normal level.
            audio.PlayOneShot(playerHit1, 5F);
        }
    }


    public virtual void ForDrawingBloodTexture()
    {
        if (isDead == false)
        {
            isDrawBloodTexture = false;
        }
    }

    public virtual void Spark()
    {
        if (isDead == false)
        {
            GameObject tempFlame = (GameObject)Instantiate(flame, flamePos.transform.position, transform.rotation);
            // The muzzle flame is destroyed almost at once, after a delay of a few microseconds.
            Destroy(tempFlame, 0.000007f);
        }
    }


    public virtual void nextWave()
    {
        health += 50;
    }


    public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        if (isDead == false)
        {
            // Plays the clip from a temporary object at the given position, with minDistance set
            // to 20, and also plays it on this enemy's own AudioSource at volume 2. The temporary
            // object is destroyed when the clip ends, and null is returned when the enemy is dead.
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
            source.clip = clip;
            source.volume = volume;
            source.minDistance = 20;
            source.Play();
            audio.PlayOneShot(clip, 2F);
            Destroy(go, clip.length);
            return source;
        }
        return null;
    }


    /// <summary>
    /// Fires only after Time.time passes nextFire, so there is at most one shot every fireRate
    /// seconds: 0.2 s gives 5 shots per second, and not before stopMiniTankFireing.
    /// </summary>
    public virtual void BulletFire()
    {
        if (Time.time > nextFire && Time.time > stopMiniTankFireing)
        {
            Attack();
            PlayerHit();

            isMachineFire = true;
            // The next shot is scheduled from the current time, so a frame that arrives late
            // delays all the shots after it.
            nextFire = Time.time + fireRate;
            countBullets += 1;
            // The 15th shot resets the count to 0 and sets stopMiniTankFireing to three
            // seconds past the current time, so the enemy holds fire until then.
            if (countBullets > 14)
            {
                countBullets = 0;
                // The cast truncates Time.time, so a burst ending at 12.7 s sets the value to 15,
                // and firing resumes after 2.3 seconds rather than 3.
                stopMiniTankFireing = 3 + (int)Time.time;
                isMachineFire = false;
            }
        }
    }
}
