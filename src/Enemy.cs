/*
 * Drives one 2D enemy whose behaviour branches on the enemyType string ("EHun", "KuLiPa", "Pig")
 * and, for EHun, on enemySize. Start fixes a patrol box around the spawn point and starts
 * repeating timers for voices and EHun attacks. Each frame, Update then chooses between patrolling
 * (Move) and chasing (FollowPlay) from the horizontal distance that GetDisTance refreshes, while
 * isAttack freezes that choice. Bullets entering the trigger cost blood, and Dead scores, spawns
 * effects and destroys the object, guarded by isDead; falling below y = -10 also calls Dead. The
 * eHunAudios list is shared across types, and the meaning of each slot differs per type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    //Enemy类型
    public string enemyType;
    //Enemy大小
    public string enemySize;

    /// <summary>
    /// Subtracted from each bullet's attackValue in OnTriggerEnter2D to get the damage taken.
    /// </summary>
    public int defense;
    public int touchAttack;
    public int attack;

    public bool isRun;
    /// <summary>
    /// While true, Update skips patrol, chase and the range check. InvokeAttack and KuLiPaBoom set
    /// it, and only AfterAttack clears it, for EHun only.
    /// </summary>
    public bool isAttack;
    //Enemyblood值
    public int enemyBlood = 50;
    /// <summary>
    /// Sets the health bar maximum in Awake and the quarter and half thresholds that decide how
    /// many fireballs a Big EHun fires.
    /// </summary>
    public int maxEnemyBlood = 50;
    /// <summary>
    /// Kept in step with the rotation by Filp; GetRandomVector, SetOutOFRange and FollowPlay
    /// compare against it so the sprite turns only when the direction actually changes side.
    /// </summary>
    public bool facingRight = true;
    //Enemy移动范围
    public float[] enemyMoveRange = new float[4];
    //计算出来的移动范围
    float[] moveRange = new float[10];

    //动画控制
    Animator EHAnim;

    public AudioSource deadAudio;

    //死亡特效对象
    public GameObject deadObj;

    public ParticleSystem hitLight;

    public GameObject hitLightObj;

    Rigidbody2D rb;

    //移动方向
    Vector2 direction;
    /// <summary>
    /// Countdown in seconds before a new direction is picked; reset to defaultDirectionTime after
    /// each pick or after a bounce off the patrol box.
    /// </summary>
    public float directionTime;
    public float defaultDirectionTime;

    /// <summary>
    /// Euler angles captured in Awake; Filp returns to this Y when facing right and adds 180 when
    /// facing left.
    /// </summary>
    private Vector3 _rotation;

    //跟随范围
    public float range;

    //与Player之间的距离
    public float distance = 999999;

    //玩家位置
    Vector2 playPos;

    OldPlayer instance;

    
    //跟随玩家
    public bool isFollow;
    private bool isDead;

    //移动速度
    float speed;

    /// <summary>
    /// Update picks followSpeed when the player is more than 20 units away horizontally and
    /// normalSpeed otherwise; Move and FollowPlay multiply the unit X direction by whichever is
    /// current.
    /// </summary>
    public float normalSpeed;
    public float followSpeed;


    //火球
    public GameObject fireBall;
    public Transform fireBallPos;


    /// <summary>
    /// Signed angle in degrees between the direction to the player and fireBallPos.right, refreshed
    /// every frame for EHun by GetDisTance; Attack negates it, or adds it to 180, to aim fireballs.
    /// </summary>
    float fire_z_rotation;

    //敌人受击音效
    public List<AudioSource> eHunAudios;

    //叶魂说话频率
    public int eHunVoiceTime;


    //炸弹范围
    public GameObject boomRangeObj;

    /// <summary>
    /// Receives the maximum once in Awake and the current blood after every damaging bullet.
    /// </summary>
    public HealthBar enemyHealthBar;

    /// <summary>
    /// Caches components and the starting rotation before Start and before any Filp call; it
    /// expects enemyHealthBar to be assigned in the inspector.
    /// </summary>
    void Awake()
    {
        //动画获取
        EHAnim = GetComponent<Animator>();

        rb = GetComponent<Rigidbody2D>();

        _rotation = transform.rotation.eulerAngles;

        enemyHealthBar.SetMaxHealth(maxEnemyBlood);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Big EHun rolls for an attack every 3 seconds and Small every 5, both starting after 1
        // second; other types schedule no attack timer here.
        if (enemyType == "EHun")
        {
            if (enemySize=="Big")
            {
                InvokeRepeating("EHunAttack",1f,3f);
            }
            else if (enemySize == "Small")
            {
                InvokeRepeating("EHunAttack", 1f, 5f);
            }
        }
        //进行移动范围计算
        InvokeRepeating("EnemyVoice", 2f, 8f);
        // Patrol box in world units around the spawn point: [0] top, [1] bottom, [2] left, [3]
        // right, and only these four of the ten slots are used. Spawned at (5, 2) with
        // enemyMoveRange {1, 1, 3, 3}, the box spans y 1 to 3 and x 2 to 8.
        moveRange[0] = transform.position.y + enemyMoveRange[0];
        moveRange[1] = transform.position.y - enemyMoveRange[1];
        moveRange[2] = transform.position.x - enemyMoveRange[2];
        moveRange[3] = transform.position.x + enemyMoveRange[3];

    }

    // Update is called once per frame
    void Update()
    {
        // During an attack all movement choices are skipped, but GetDisTance below still runs, so
        // aim and distance stay current.
        if (!isAttack)
        {
            if (!isFollow)
            {
                // Patrols at normal speed inside the spawn box until the player first comes within
                // range.
                speed = normalSpeed;
                Move();
            }
            else
            {
                //吾魂和猪专属
                if (enemyType == "EHun")
                {
                    if (isFollow)
                    {
                        // EHun chases fast beyond 20 units and at normal speed between 3 and 20.
                        // Closer than 3 it falls back to Move, which, with isFollow set, wanders
                        // randomly without the patrol box.
                        if (distance > 20)
                        {
                            speed = followSpeed;
                            FollowPlay();
                        }
                        else if (distance >= 3 && distance <= 20)
                        {
                            speed = normalSpeed;
                            FollowPlay();
                        }
                        else
                        {
                            speed = normalSpeed;
                            Move();
                        }
                    }
                }
                else if (enemyType == "KuLiPa")
                {
                    // Attack only raises the isBoom animator flag within 1.5 units; the chase
                    // below still runs this frame.
                    Attack();
                    if (isFollow)
                    {
                        if (distance > 20)
                        {
                            speed = followSpeed;
                            FollowPlay();
                        }
                        else
                        {
                            speed = normalSpeed;
                            FollowPlay();
                        }
                    }
                }
                else if (enemyType == "Pig" && isFollow)
                {
                    // Pig has no close-range case: it keeps following at normal speed, and
                    // FollowPlay leaves the velocity unchanged within 0.2 units of the player.
                    if (distance>20)
                    {
                        speed = followSpeed;
                        FollowPlay();
                    }
                    else
                    {
                        speed = normalSpeed;
                        FollowPlay();
                    }
                }

            }

            //如果玩家进入跟随范围，跟随玩家
            if (distance <= range)
            {
                // Nothing in this class sets isFollow back to false, so once the player has come
                // within range the enemy stays in chase mode.
                isFollow = true;
            }
        }

        //总是获取玩家信息
        GetDisTance();
    }

    private void FixedUpdate()
    {
        //判断敌人是否死亡
        OverRangeDead();
    }


    /// <summary>
    /// 敌人移动接口
    /// </summary>
    private void Move()
    {
        // Only the three known types move; for any other enemyType the rigidbody's velocity is
        // left untouched.
        if (enemyType == "EHun" || enemyType == "KuLiPa" || enemyType == "Pig")
        {
            if (!isFollow)
            {
                // Y is checked against moveRange[0] and [1], X against moveRange[2] and [3].
                if (transform.position.y < moveRange[0])
                {
                    // Below the top edge, passing the right edge forces a leftward bounce and
                    // passing the left edge forces a rightward one. Otherwise the countdown runs,
                    // and Walk picks a random left or right when it expires.
                    if (transform.position.x < moveRange[3])
                    {
                        if (directionTime > 0)
                        {
                            directionTime -= Time.deltaTime;
                        }
                        else
                        {
                            Walk();
                            directionTime = defaultDirectionTime;
                        }
                    }
                    else
                    {
                        // SetOutOFRange(3) sets x to -1, and resetting the countdown keeps the
                        // bounce from being replaced at once by a random pick.
                        SetOutOFRange(3);
                        directionTime = defaultDirectionTime;
                    }
                    if (transform.position.x > moveRange[2])
                    {
                        if (directionTime > 0)
                        {
                            directionTime -= Time.deltaTime;
                        }
                        else
                        {
                            Walk();
                            directionTime = defaultDirectionTime;
                        }
                    }
                    else
                    {
                        SetOutOFRange(2);
                        directionTime = defaultDirectionTime;
                    }
                }
                else
                {
                    // Above the top edge the enemy keeps its direction until the countdown ends;
                    // SetOutOFRange(0) then sets y = -1 with a random x.
                    if (directionTime > 0)
                    {
                        directionTime -= Time.deltaTime;
                    }
                    else
                    {
                        SetOutOFRange(0);
                        directionTime = defaultDirectionTime;
                    }
                }


                // The bottom edge repeats the same X checks, so X bounces can be applied by both
                // halves in one frame.
                if (transform.position.y > moveRange[1])
                {
                    if (transform.position.x < moveRange[3])
                    {
                        if (directionTime > 0)
                        {
                            directionTime -= Time.deltaTime;
                        }
                        else
                        {
                            Walk();
                            directionTime = defaultDirectionTime;
                        }
                    }
                    else
                    {
                        SetOutOFRange(3);
                        directionTime = defaultDirectionTime;
                    }

                    if (transform.position.x > moveRange[2])
                    {
                        if (directionTime > 0)
                        {
                            directionTime -= Time.deltaTime;
                        }
                        else
                        {
                            Walk();
                            directionTime = defaultDirectionTime;
                        }
                    }
                    else
                    {
                        SetOutOFRange(2);
                        directionTime = defaultDirectionTime;
                    }
                }
                else
                {
                    if (directionTime > 0)
                    {
                        directionTime -= Time.deltaTime;
                    }
                    else
                    {
                        SetOutOFRange(1);
                        directionTime = defaultDirectionTime;
                    }
                }
            }
            else
            {
                // In follow mode Move is a free random wander: there are no box checks, only a new
                // left or right each time the countdown expires.
                if (directionTime > 0)
                {
                    directionTime -= Time.deltaTime;
                }
                else
                {
                    Walk();
                    directionTime = defaultDirectionTime;
                }
            }


            // Only direction.x drives the velocity. The Y that SetOutOFRange sets never moves the
            // body, and vertical speed is left to physics.
            rb.velocity = new Vector2(direction.x * speed, rb.velocity.y);
        }
    }



    /// <summary>
    /// 敌人特有技能（叶魂)
    /// </summary>
    private void EHunAttack()
    {
        // Runs on the InvokeRepeating timer and acts only within 10 horizontal units and outside
        // an attack. Random.Range(0, 10) gives 0 to 9: 0 to 3 (40%) delays the attack by 0.5 s for
        // Big or 1 s for Small, 4 to 7 (40%) by 1.5 s or 2 s, and 8 or 9 (20%) attacks at once.
        if (enemyType == "EHun" && distance <= 10 && !isAttack)
        {
            if (enemySize == "Big")
            {
                int i = Random.Range(0, 10);
                if (i < 4)
                {
                    Invoke("InvokeAttack", 0.5f);
                }
                else if (i >= 4 && i <= 7)
                {
                    Invoke("InvokeAttack", 1.5f);
                }
                else
                {
                    InvokeAttack();
                }
            }
            else if (enemySize == "Small")
            {
                int i = Random.Range(0, 10);
                if (i < 4)
                {
                    Invoke("InvokeAttack", 1f);
                }
                else if (i >= 4 && i <= 7)
                {
                    Invoke("InvokeAttack", 2f);
                }
                else
                {
                    InvokeAttack();
                }
            }
        }
    }


    /// <summary>
    /// 召唤攻击
    /// </summary>
    void InvokeAttack()
    {
        // Halts the body and raises the animator's isAttack flag; the isAttack field stays true
        // until AfterAttack clears it.
        isAttack = true;
        rb.velocity = new Vector2(0, 0);
        EHAnim.SetBool("isAttack", true);
    }

    /// <summary>
    /// For EHun, fires from fireBallPos aimed with fire_z_rotation, adding more balls as a Big EHun
    /// loses blood. KuLiPa only starts its explosion animation, and only within 1.5 units.
    /// </summary>
    private void Attack()
    {
        if (enemyType == "EHun")
        {
            if (facingRight)
            {
                if (enemySize == "Big")
                {
                    // Thresholds use integer division. With maxEnemyBlood 50, blood below 12 fires
                    // three balls, 12 to 24 fires two, and 25 or more fires one; a Small EHun
                    // always fires one.
                    if (enemyBlood < maxEnemyBlood/4)
                    {
                        // fire_z_rotation is signed about the fire point's forward axis, so the aim
                        // tells above from below; the side balls are offset 0.5 units and ±30
                        // degrees.
                        Instantiate(fireBall, fireBallPos.position - new Vector3(0.5f, 0, 0), Quaternion.Euler(0, 0, -fire_z_rotation-30));

                        Instantiate(fireBall, fireBallPos.position + new Vector3(0.5f, 0, 0), Quaternion.Euler(0, 0, -fire_z_rotation + 30));

                        Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, -fire_z_rotation));

                    }
                    else if (enemyBlood >= maxEnemyBlood/4 && enemyBlood < maxEnemyBlood/2)
                    {
                        Instantiate(fireBall, fireBallPos.position + new Vector3(0.5f, 0, 0), Quaternion.Euler(0, 0, -fire_z_rotation + 30));

                        Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, -fire_z_rotation));
                    }
                    else
                    {
                        Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, -fire_z_rotation));

                    }
                }
                else if (enemySize == "Small")
                {
                    Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, -fire_z_rotation));

                }
            }
            else
            {
                // Facing left, each angle is 180 plus the aim instead of its negation. The
                // two-ball case here takes the -0.5 unit, -30 degree side ball, the mirror of the
                // facing-right case.
                if (enemySize == "Big")
                {
                    if (enemyBlood < maxEnemyBlood / 4)
                    {
                        Instantiate(fireBall, fireBallPos.position - new Vector3(0.5f, 0, 0), Quaternion.Euler(0, 0, 180+fire_z_rotation - 30));

                        Instantiate(fireBall, fireBallPos.position + new Vector3(0.5f, 0, 0), Quaternion.Euler(0, 0, 180 + fire_z_rotation + 30));

                        Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, 180 + fire_z_rotation));

                    }
                    else if (enemyBlood >= maxEnemyBlood / 4 && enemyBlood < maxEnemyBlood / 2)
                    {
                        Instantiate(fireBall, fireBallPos.position - new Vector3(0.5f, 0, 0), Quaternion.Euler(0, 0, 180 + fire_z_rotation - 30));

                        Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, 180 + fire_z_rotation));
                    }
                    else
                    {
                        Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, 180 + fire_z_rotation));

                    }
                }
                else if (enemySize == "Small")
                {
                    Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(0, 0, 180 + fire_z_rotation));

                }
            }

        }
        else if (enemyType == "KuLiPa")
        {
            // 1.5 is a horizontal distance only, so a player directly above or below also triggers
            // the explosion flag.
            if (distance <= 1.5)
            {
                //进行爆炸攻击
                EHAnim.SetBool("isBoom", true);
            }
        }
    }

    /// <summary>
    /// 酷黎琶死亡
    /// </summary>
    private void KuLiPaDead()
    {
        // Scores and destroys without Dead's isDead guard, death sound or death effect.
        GameManager.Instance.playerScore++;
        Destroy(transform.gameObject);
    }


    /// <summary>
    /// 进行酷黎琶攻击
    /// </summary>
    private void KuLiPaBoom()
    {
        // Setting isAttack stops Update's movement logic, and AfterAttack clears it only for EHun.
        // The scale doubles on every call, and the damage object appears 0.1 s of scaled time
        // later.
        Invoke("KuLiPaBoomHurt", 0.1f);
        isAttack = true;
        transform.localScale = new Vector3(2 * transform.localScale.x, 2 * transform.localScale.y, 2 * transform.localScale.z);
    }


    /// <summary>
    /// 进行实际输出酷黎琶爆炸
    /// </summary>
    private void KuLiPaBoomHurt()
    {
        // For KuLiPa, slot 0 is the explosion sound; boomRangeObj is spawned at the enemy's
        // position at that moment.
        if (null!=eHunAudios[0])
        {
            AudioPlay(eHunAudios[0].clip);
        }
        Instantiate(boomRangeObj, transform.position, Quaternion.identity);
    }


    private void AfterAttack()
    {
        // Only EHun leaves the attack state here, which lets Update resume patrol and chase.
        if (enemyType == "EHun")
        {
            isAttack = false;
            EHAnim.SetBool("isAttack", false);
        }
    }


    /// <summary>
    /// 碰撞检测进行扣血
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects tagged Bullet that carry a Bullet component with a non-zero attackValue
        // deal damage; zero-value bullets are neither destroyed nor counted. The blood check at
        // the end runs for every trigger.
        if (collision.tag == "Bullet")
        {
            Bullet bullet = collision.transform.GetComponent<Bullet>();
            if (null!=bullet)
            {
                if (bullet.attackValue != 0)
                {
                    if (enemyType == "EHun")
                    {
                        // EHun plays the hit sound in slot 3 every time, and the voice in slot 2
                        // once eHunVoiceTime reaches 10. Starting from 0, that is every eleventh
                        // hit, after which the counter restarts at 0.
                        if (null != eHunAudios[3])
                        {
                            AudioPlay(eHunAudios[3].clip);
                        }

                        if (eHunVoiceTime>=10)
                        {
                            if (null != eHunAudios[2])
                            {
                                AudioPlay(eHunAudios[2].clip);
                            }
                            eHunVoiceTime = 0;
                        }
                        else
                        {
                            eHunVoiceTime++;
                        } 
                    }
                    else if (enemyType=="Pig")
                    {
                        // Pig plays slot 4 on each hit, and slot 3 only while eHunVoiceTime is 0.
                        // The increment then suppresses slot 3, since nothing here resets the
                        // counter for Pig.
                        if (null != eHunAudios[4])
                        {
                            AudioPlay(eHunAudios[4].clip);
                        }

                        if (eHunVoiceTime==0)
                        {
                            if (null != eHunAudios[3])
                            {
                                AudioPlay(eHunAudios[3].clip);
                            }
                            eHunVoiceTime++;
                        }
                    }
                    else if (enemyType == "KuLiPa")
                    {
                        // KuLiPa's hit sound is slot 1; slot 0 is its explosion.
                        if (null != eHunAudios[1])
                        {
                            AudioPlay(eHunAudios[1].clip);
                        }
                    }
                    // The bullet is destroyed, but its position can still be read this frame to
                    // place the hit flash.
                    Destroy(collision.gameObject);
                    hitLightObj.transform.position = collision.transform.position;
                    hitLight.Play();
                    // Damage is attack minus defense, and never below 0.
                    int delBlood = Mathf.Max(0, bullet.attackValue - defense);
                    // Example: attackValue 15 and defense 5 take 10 blood, from 50 to 40. One hit
                    // can push blood below zero (5 minus 10 gives -5); only a later hit at 0 or
                    // below clamps it to 0.
                    if (enemyBlood>0)
                    {
                        enemyBlood -= delBlood;
                    }
                    else
                    {
                        enemyBlood = 0;
                    }
                    enemyHealthBar.SetHealth(enemyBlood);

                }

            }

        }
        // Any trigger, bullet or not, reaches this check, so an enemy already at zero or below
        // dies on its next contact.
        if (enemyBlood <= 0)
        {
            //死亡
            Dead();
        }
    }

    /// <summary>
    /// 死亡
    /// </summary>
    private void Dead()
    {
        // Destroy is deferred, so a later trigger or physics step in the same frame must not die
        // again.
        if (isDead)
        {
            return;
        }
        // Set before scoring, so the score rises once per enemy however many triggers or physics
        // steps call Dead.
        isDead = true;
        GameManager.Instance.playerScore++;
        // Pig's death spawns its fireBall prefab at its own position.
        if (enemyType=="Pig")
        {
            Instantiate(fireBall, transform.position, Quaternion.identity);
        }
        // Destroy takes effect at the end of the frame, so transform.position below is still
        // valid. PlayClipAtPoint plays on its own temporary object, so the death sound outlives
        // the enemy.
        Destroy(gameObject);
        if (null!=deadAudio)
        {
            AudioPlay(deadAudio.clip);
        }
        if (null!=deadObj)
        {
            Instantiate(deadObj, transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// 移动方向接口
    /// </summary>
    void Walk()
    {
        // Both branches call SetRandomDirection, so each listed type gets a random left or right;
        // other types keep their direction.
        if (enemyType=="EHun")
        {
            SetRandomDirection();
        }
        else if (enemyType=="KuLiPa" ||enemyType=="Pig")
        {
            SetRandomDirection();
        }
    }

    /// <summary>
    /// 赋值随机速度
    /// </summary>
    private void SetRandomDirection()
    {
        // Replaces any Y set earlier by SetOutOFRange with 0.
        direction = GetRandomVector();
    }

    /// <summary>
    /// The random X and Y picks, each 1 or -1, are overwritten on the axis named by i; the other
    /// axis keeps its random value.
    /// </summary>
    private void SetOutOFRange(int i)
    {
        int x = 0;
        if (Random.Range(0, 2) == 1)
        {
            x = 1;
        }
        else
        {
            x = -1;
        }
        int y = 0;
        if (Random.Range(0, 2) == 1)
        {
            y = 1;
        }
        else
        {
            y = -1;
        }


        // Example: i = 3 (past the right edge) forces x = -1; a right-facing sprite flips, and
        // direction becomes (-1, 1) or (-1, -1). For an i outside 0 to 3, both random values
        // stand.
        switch (i)
        {
            //上
            case 0:
                {
                    y = -1;
                    break;
                }
            //下
            case 1:
                {
                    y = 1;
                    break;
                }
            //右
            case 2:
                {
                    x = 1;
                    break;
                }
            //左
            case 3:
                {
                    x = -1;
                    break;
                }
        }

        if ((facingRight && x < 0) || (!facingRight && x > 0))
        {
            Filp();
        }


        direction = new Vector2(x, y);
    }


    /// <summary>
    /// 跟随玩家
    /// </summary>
    private void FollowPlay()
    {

        // EHun uses 0.5 and the others 0.2 as the threshold on either side; within it the enemy
        // keeps its velocity.
        direction = playPos - (Vector2)transform.position;
        // The flip is decided on the raw offset, before it is reduced to a unit X direction.
        if (direction.x > 0f && !facingRight || direction.x < 0f && facingRight)
        {
            Filp();
        }
        if (enemyType=="EHun")
        {
            if (direction.x>0.5f)
            {
                direction = new Vector2(1, 0);
                // EHun also zeroes vertical velocity while chasing; the other types keep their
                // current vertical speed.
                rb.velocity = new Vector2(direction.x * speed, 0);
            }
            if (direction.x<-0.5f)
            {
                direction = new Vector2(-1, 0);
                rb.velocity = new Vector2(direction.x * speed, 0);
            }
        }
        else if (enemyType=="KuLiPa" || enemyType=="Pig")
        {
            if (direction.x > 0.2f)
            {
                direction = new Vector2(1, 0);
                rb.velocity = new Vector2(direction.x * speed, rb.velocity.y);
            }
            if (direction.x < -0.2f)
            {
                direction = new Vector2(-1, 0);
                rb.velocity = new Vector2(direction.x * speed, rb.velocity.y);
            }
        }
        
    }

    /// <summary>
    /// 获取在场景中的玩家所在位置
    /// </summary>
    private void GetDisTance()
    {
        // Looks up the OldPlayer twice per call, every frame. With no OldPlayer present, playPos
        // and distance keep their last values, and distance starts at 999999, so nothing chases
        // before a player is found.
        if (null!=FindObjectOfType<OldPlayer>())
        {
            GameObject player = FindObjectOfType<OldPlayer>().gameObject;

            playPos = player.transform.position;

            distance = Mathf.Abs((playPos - (Vector2)transform.position).x);
        }
        if (enemyType=="EHun")
        {
            // Uses the last known playPos, even after the player is gone.
            Vector3 lookDir = new Vector3(playPos.x, playPos.y) - fireBallPos.position;
            fire_z_rotation = Vector3.SignedAngle(lookDir, fireBallPos.right, fireBallPos.forward);
        }
    }


    /// <summary>
    /// 按照参数播放声音
    /// </summary>
    /// <param name="clip"></param>
    public void AudioPlay(AudioClip clip)
    {
        // The clip plays at the enemy's current position, independent of this object's lifetime.
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }

    /// <summary>
    /// 获取随机向量,并进行方向的偏移
    /// </summary>
    /// <returns></returns>
    public Vector2 GetRandomVector()
    {
        // Random.Range(0, 2) returns 0 or 1, so left and right are equally likely. Y is always 0,
        // and the sprite flips first if needed.
        int x = 0;
        if (Random.Range(0, 2) == 0)
        {
            x = 1;
        }
        else
        {
            x = -1;
        }
        //人物方向判断,移动方向与朝向相反时需要进行方向的转换
        if ((facingRight && x < 0) || (!facingRight && x > 0))
        {
            Filp();
        }
        return new Vector2(x, 0);
    }


    /// <summary>
    /// 方向偏移
    /// </summary>
    private void Filp()
    {
        // Facing right restores the Y from Awake; facing left adds 180, mirroring the sprite about
        // the Y axis. The 360 wrap keeps the stored Y below 360.
        facingRight = !facingRight;
        if (facingRight)
        {
            transform.localRotation = Quaternion.Euler(0, _rotation.y, 0);
        }
        else
        {
            if (_rotation.y >= 360)
            {
                _rotation.y -= 360;
            }
            transform.localRotation = Quaternion.Euler(0, _rotation.y + 180, 0);
        }
    }

    /// <summary>
    /// 敌人发出声音
    /// </summary>
    private void EnemyVoice()
    {
        // Runs every 8 seconds after a 2-second delay. EHun picks slot 0 or 1 and Pig slot 0, 1 or
        // 2, while other types stay silent.
        if (enemyType == "EHun")
        {
            int i = Random.Range(0, 2);
            if (null!=eHunAudios[i])
            {
                AudioPlay(eHunAudios[i].clip);
            }
        }
        else if(enemyType=="Pig")
        {
            int i = Random.Range(0, 3);
            if (null != eHunAudios[i])
            {
                AudioPlay(eHunAudios[i].clip);
            }
        }
    }

    private void OverRangeDead()
    {
        // -10 is a world Y. Falling below it goes through Dead, so it also adds to the score.
        if (transform.position.y <= -10)
        {
            Dead();
        }
    }
}
