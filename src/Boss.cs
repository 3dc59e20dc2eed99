/*
 * Runs a two-sided boss fight. It waits until the player's x nears 293, descends from its placed
 * position to a perch 5 units lower, then starts repeating timers for skills, enemy spawns and
 * gold waves. Each skill sets a flag that one of the FixedUpdate movement methods acts on, moving
 * the boss toward a target. Delayed Invoke calls then fire, teleport it to a perch and set a
 * return flag. The return glide clears isNextSkill, which is the only gate that lets the next
 * BossUseSkills tick start a skill. Bullet triggers lower health and the health bar, and death
 * scores a point through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class Boss : MonoBehaviour
{
    //血量
    public int enemyBlood = 50;
    /// <summary>
    /// Max health given to the health bar in Awake; enemyBlood is the current value that hits
    /// lower.
    /// </summary>
    public int maxEnemylood = 50;
    private int startBlood;
  
    //攻击者类型
    public string enemyType;
    //防御力
    public int defense;
 
    //碰撞伤害
    public int touchAttack;

    //攻击伤害
    public int attack;
   

    //是否移动
    public bool isRun;

    //是否攻击
    public bool isAttack;
    //朝向（默认朝右）
    public bool facingRight = true;

    //动画
    private Animator EHAnim;


    //声音
    public AudioSource deadAudio;



    //死亡时生成对象
    public GameObject deadObj;



    //受击时的特效
    public ParticleSystem hitLight;//粒子特效
    public GameObject hitLightObj;//生成的位置


    //移动范围
    public float[] enemyMoveRange = new float[4];



    /// <summary>
    /// Filled in Start from the first four entries of enemyMoveRange, so that array needs at least
    /// four entries.
    /// </summary>
    private float[] moveRange = new float[10];
    private Rigidbody2D rb;

    private Vector2 direction;
    public float directionTime;
    public float defaultDirectionTime;

    private Quaternion _rotation;

    //锁定范围
    public float range;
    /// <summary>
    /// Horizontal gap to the player, set in GetDisTance; the large start value stands until a
    /// player is found.
    /// </summary>
    public float distance = 999999f;
    /// <summary>
    /// Last known player position. It keeps its old value, zero at first, on any step with no
    /// OldPlayer in the scene.
    /// </summary>
    private Vector2 playPos;

    //角色信息
    private OldPlayer instance;

    //是否追击
    public bool isFollow;



    /// <summary>
    /// Side of the current perch. Dash and fireball runs flip it when they end, so each of those
    /// skills finishes on the other side; the flame skill keeps it.
    /// </summary>
    private bool isRight = true;

    private float speed;
    public float normalSpeed;
    public float followSpeed;






  
    public GameObject fireBall;
    public Transform fireBallPos;
    /// <summary>
    /// Signed aim angle from GetDisTance, refreshed every fixed step and read by Attack.
    /// </summary>
    private float fire_z_rotation;



    public List<AudioSource> MYLAudios;
    public int MYLVoiceTime;

    public List<AudioSource> MYLFlyAudios;
    public List<AudioSource> MYLAttackAudios;

    public GameObject boomRangeObj;




    public List<Transform> bossPos;
    /// <summary>
    /// Vector from ChongCiTra to a point 0.5 above the player, refreshed every fixed step so a dash
    /// aims at where the player is when it begins.
    /// </summary>
    private Vector3 chongCiDir;
    public Transform ChongCiTra;
    public bool isChongCi;
    private bool isChongCiBack;
    /// <summary>
    /// Reset to 0 at the end of every dash in BackToBegin.
    /// </summary>
    public int chongCiHurtNum;

    /// <summary>
    /// Right perch, 5 units below the placed position; the entry descent and every right-side
    /// return end here.
    /// </summary>
    private Vector3 startPos;
    private Quaternion startRot;
    /// <summary>
    /// Left perch, 29.5 units to the left of startPos at the same height.
    /// </summary>
    private Vector3 leftStartPos;
    private Quaternion leftStartRot;

    public GameObject MYLFire;
    public ParticleSystem MYLFireSystem;
    /// <summary>
    /// Each skill uses a go/back flag pair: go moves the boss into position, back glides it to the
    /// perch and ends the skill.
    /// </summary>
    private bool isFireBack;
    private bool isFireGo;

    private bool isFireBallGo;
    private bool isFireBallBack;

    /// <summary>
    /// True while a skill runs; only the arrival of a back glide clears it.
    /// </summary>
    private bool isNextSkill;
    private bool isDead;
    public HealthBar bossHealthBar;

    /// <summary>
    /// Intro state: bossActive blocks a second start, and isPlayerArrive and isBossArrive mark the
    /// two intro steps.
    /// </summary>
    private bool bossActive;
    private bool isPlayerArrive;
    private bool isBossArrive;



    public List<GameObject> enemyObjs;
    /// <summary>
    /// Remaining stock per enemy type, parallel to enemyObjs; each spawn takes one, and a type at
    /// zero is never drawn.
    /// </summary>
    public List<int> enemyNum;

   
    public Transform leftBornPos;
    public Transform rightBornPos;

    public List<GameObject> goldObjs;
    /// <summary>
    /// Remaining stock per gold type, parallel to goldObjs and drawn down the same way.
    /// </summary>
    public List<int> goldNum;

    /// <summary>
    /// Needs four points: element 0 gives the top height, 1 the bottom height, 2 the left edge and
    /// 3 the right edge of the gold area.
    /// </summary>
    public List<Transform> goldPoss;


    
    void Awake()
    {
       
        EHAnim = GetComponent<Animator>();

        rb = GetComponent<Rigidbody2D>();

        _rotation = transform.rotation;
        // Runs in Awake so the bar has its maximum before any hit can call SetHealth.
        bossHealthBar.SetMaxHealth(maxEnemylood);
       
    }
    void Start()
    {
        // The perch is taken from the placed position, which is 5 units above it, and the boss
        // glides down to it during the intro.
        startPos = transform.position- new Vector3(0f,5f,0f);
        startRot = transform.rotation;
        leftStartPos = startPos- new Vector3(29.5f,0f,0f);
        // The start rotation turned 180 degrees about Y, a horizontal flip.
        leftStartRot = Quaternion.Euler(0f, transform.rotation.eulerAngles.y + 180, 0f);


        moveRange[0] = enemyMoveRange[0];
        moveRange[1] = enemyMoveRange[1];
        moveRange[2] = enemyMoveRange[2];
        moveRange[3] = enemyMoveRange[3];

    }

    // Update is called once per frame
    void Update()
    {
    }
    
    /// <summary>
    /// GetDisTance runs first so the aim and dash vectors use this step's player position. Each
    /// movement method after it does nothing unless its flag is set.
    /// </summary>
    private void FixedUpdate()
    {

        GetDisTance();
        FinishBack();

        FireGo();
        FireBack();

        FireBallGo();
        FireBallBack();
    
        if (isPlayerArrive==false&&bossActive == false)
        {
            // The intro starts once the player's x is within 1 unit of 293; before any player is
            // found playPos is zero and nothing happens.
            if (Mathf.Abs(playPos.x - 293) <= 1f)
            {
                isPlayerArrive = true;
                if (null != MYLAttackAudios[0])
                {
                    AudioPlay(MYLAttackAudios[0].clip);
                }

            }
        }


        if (isPlayerArrive==true&&isBossArrive==false&&bossActive==false)
        {

            // MoveTowards returns the target itself once it is within one step, so the equality
            // check becomes true on arrival. At 4 units per second the 5-unit descent takes about
            // 1.25 s.
            float step = 4f * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position,startPos, step);
            if (transform.position == startPos)
            {
                isBossArrive = true;
                BossActive();
            }

           
        }
       
    }

    void BossActive()
    {
        bossActive = true;
        BeginSkill();
    }

    void BeginSkill()
    {

        // The first skill comes 4.75 s after activation and then one every 9.5 s; a tick that
        // lands while a skill still runs does nothing. Enemies spawn every 6.6 s and the gold
        // check runs every 5 s, both starting after 2 s.
        InvokeRepeating("BossUseSkills", 4.75f,9.5f);
        InvokeRepeating("EnemyBorn", 2f, 6.6f);
        InvokeRepeating("JudgeGoldNum", 2f, 5f);
    }

    void EnemyBorn()
    {
        // A draw is weighted by stock: with enemyNum {2, 0, 1, 0} the list is {0, 0, 2}, so type 0
        // is picked two times in three. The guard reads the first four counts, so enemyNum needs
        // at least four entries.
        if(enemyNum[0]>0|| enemyNum[1] >0|| enemyNum[2] >0|| enemyNum[3] >0)
        {
            List<int> enemyRes = new List<int>();
            for (int i=0;i<enemyNum.Count;i++)
            {
                if (enemyNum[i] > 0)
                {
                    for (int j = 0; j < enemyNum[i]; j++)
                    {
                        enemyRes.Add(i);
                    }
                }
            }

            int result = Random.Range(0, enemyRes.Count);

            InitEnemy(enemyRes[result]);

        }
    }

   void InitEnemy(int i)
    {
        enemyNum[i]--;
        Vector3 pos;
        // The int overload returns 0 or 1, so each side is used half the time.
        if(Random.Range(0,2)<1)
        {
            pos = rightBornPos.position;
        }
        else
        {
            pos = leftBornPos.position;
        }
      
        // Types 0 and 1 get a random height between 0 and 3.6 at the chosen side's x; other types
        // spawn exactly at the birth point.
        if(i == 0 || i == 1)
        {
            float posY = Random.Range(0f, 3.6f);

            pos = new Vector3(pos.x, posY, 0f);
        }

           Instantiate(enemyObjs[i], pos, Quaternion.identity);
    }
    /// <summary>
    /// A wave only comes when no Buff with bornType "FromBoss" is left in the scene, so the next
    /// wave waits until every pickup of the last one is gone.
    /// </summary>
    void JudgeGoldNum()
    {
        int goldCount = 0;

       Buff[] buff = FindObjectsOfType<Buff>();

        for (int i = 0; i < buff.Length; i++)
        {
            if (buff[i].bornType == "FromBoss")
            {
                goldCount++;
            }
        }
        print("金矿数：" + buff);

        if (goldCount == 0)
        {
            GoldBorn();
        }
    }

   void GoldBorn()
    {
        // Like EnemyBorn, a wave only starts while some stock is left; all four goldPoss entries
        // are read, so that list needs four.
        if (goldNum[0] > 0 || goldNum[1] > 0 || goldNum[2] > 0 || goldNum[3] > 0 || goldNum[3] > 0)
        {
            List<int> goldRes = new List<int>();
            for (int i = 0; i < goldNum.Count; i++)
            {
                if (goldNum[i] > 0)
                {
                    for (int j = 0; j < goldNum[i]; j++)
                    {
                        goldRes.Add(i);
                    }
                }
            }

            Vector3 pos1 = goldPoss[0].position;
            Vector3 pos2 = goldPoss[1].position;
            Vector3 pos3 = goldPoss[2].position;
            Vector3 pos4 = goldPoss[3].position;


            // Random.Range with ints excludes the maximum, so each wave has 3 to 5 pickups while the
            // stock lasts.
            int number = Random.Range(3, 6);

            // The span from goldPoss[2].x to goldPoss[3].x is cut into `number` equal slices, and
            // each pickup gets a random x inside its own slice. For a 10-unit span and 4 pickups
            // the slices are 0–2.5, 2.5–5, 5–7.5 and 7.5–10 from the left edge.
            float posRange = pos4.x - pos3.x;
            List<float> posXs = new List<float>();
            for(int i = 0; i < number; i++)
            {
                float posX = Random.Range(pos3.x + ((posRange / number) * i), pos3.x + ((posRange / number) * (i + 1))); ;
                posXs.Add(posX);
            }
            for(int i = 0; i < number && goldRes.Count > 0; i++)
            {
                // A type is picked from the stock taken at the start of the wave, and the unit
                // drawn leaves it, so a wave stops when the stock runs out.
                int result = Random.Range(0, goldRes.Count);

                // Height is random between goldPoss[1].y and goldPoss[0].y.
                float posY = Random.Range(pos2.y, pos1.y);

                Vector3 pos = new Vector3(posXs[i], posY, 0f);

                InitGold(goldRes[result], pos);
                goldRes.RemoveAt(result);

            }
          

        }
    }
   

    /// <summary>
    /// Takes one unit of stock for type i and places its prefab at pos.
    /// </summary>
    void InitGold(int i, Vector3 pos)
    {
        goldNum[i]--;
        Instantiate(goldObjs[i], pos, Quaternion.identity);
    }


    /// <summary>
    /// Random.Range(0, 99) gives 0 to 98, so a dash has 40 chances in 99, flame 20 and fireballs
    /// 39. Nothing happens while isNextSkill is still set.
    /// </summary>
    void BossUseSkills()
    {
        if(isNextSkill == false)
        {

            int VoiceNum = Random.Range(0, MYLAttackAudios.Count);
            if (null != MYLAttackAudios[VoiceNum])
            {
                AudioPlay(MYLAttackAudios[VoiceNum].clip);
            }
            isNextSkill = true;
            int skillRandom = Random.Range(0, 99);
            if (skillRandom < 40)
            {
                // Only the animator bool and flag are set here; the dash motion is in ChongCi.
                EHAnim.SetBool("isChongCi", true);
                isChongCi = true;
                print("冲刺");
            }
            else if (skillRandom >= 40 && skillRandom < 60)
            {
                Fire();
                print("火焰");
            }
            else
            {
                FireBall();
                print("火球");
            }
        }
    }

    /// <summary>
    /// Launches the boss at 40 units per second along chongCiDir, plays a flight sound after 2 s
    /// and calls BackToBegin after 3 s. Only the MoYingLong type does anything.
    /// </summary>
    void ChongCi()
    {
    
       
        if (enemyType == "MoYingLong")
        {
            rb.velocity= new Vector2(chongCiDir.normalized.x, chongCiDir.normalized.y)*40f;
            Invoke("MYLFlyVoicePlay", 2);
            Invoke("BackToBegin", 3);
         
        }
    }

    void MYLFlyVoicePlay()
    {
        int result = Random.Range(0, MYLFlyAudios.Count);
        if (null != MYLFlyAudios[result])
        {
            AudioPlay(MYLFlyAudios[result].clip);
        }
    }

    /// <summary>
    /// Ends a dash: flips side, stops the body and places the boss 5 units above the new perch,
    /// facing the matching way. isChongCiBack then lets FinishBack lower it and clear isNextSkill.
    /// </summary>
    void BackToBegin()
    {
        isRight = !isRight;
        isChongCi = false;
        chongCiHurtNum = 0;
        EHAnim.SetBool("isChongCi", false);
        if (isRight)
        {
            transform.position = new Vector3(startPos.x, startPos.y + 5f, startPos.z);
            transform.localRotation = startRot;

            rb.velocity = new Vector2(0, 0);
            isChongCiBack = true;
        }
        else
        {
            transform.position = new Vector3(leftStartPos.x, leftStartPos.y + 5f, leftStartPos.z);
            transform.rotation = leftStartRot;

            rb.velocity = new Vector2(0, 0);
            isChongCiBack = true;
        }
     
    }

    /// <summary>
    /// Glides down to the current side's perch at 3 units per second, so the 5-unit drop takes
    /// about 1.7 s.
    /// </summary>
    void FinishBack()
    {
        if (isRight)
        {
            if (isChongCiBack == true)
            {
                float step = 3f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, startPos, step);
                if (transform.position == startPos)
                {
                    isChongCiBack = false;
                    isNextSkill = false;
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if (isChongCiBack == true)
            {
                float step = 3f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, leftStartPos, step);
                if (transform.position == leftStartPos)
                {
                    isChongCiBack = false;
                    isNextSkill = false;
                }
            }
        }
    }

    /// <summary>
    /// Rises 3 units above the current perch at 2.5 units per second through FireGo. PlayFire runs
    /// after 1 s on its own timer, while a full 3-unit rise takes 1.2 s.
    /// </summary>
    void Fire()
    {
        isFireGo = true;
        Invoke("PlayFire", 1f);
      
    }
    void PlayFire()
    {
        MYLFireSystem.Play();
        EHAnim.SetTrigger("BeginFire");
    }

    /// <summary>
    /// Sets the animator's isFire and schedules StopFire 4.683 s later; the flame skill ends on the
    /// same side it began.
    /// </summary>
    void CirCleFire()
    {
        EHAnim.SetBool("isFire", true);
      
        Invoke("StopFire", 4.683f);
    }
    void FireGo()
    {
        if (isRight)
        {
            if (isFireGo)
            {
                float step = 2.5f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, startPos + new Vector3(0f, 3f, 0f), step);
                if (transform.position == startPos + new Vector3(0f, 3f, 0f))
                {
                    isFireGo = false;
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if (isFireGo)
            {
                float step = 2.5f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, leftStartPos + new Vector3(0f, 3f, 0f), step);
                if (transform.position == leftStartPos + new Vector3(0f, 3f, 0f))
                {
                    isFireGo = false;
                }
            }
        }
    }

    void StopFire()
    {


        // Setting isFireBack hands control to FireBack, which returns the boss to its perch at 5
        // units per second and clears isNextSkill.
        isFireBack = true;
        MYLFireSystem.Stop();
        EHAnim.SetBool("isFire", false);
    }

    void FireBack()
    {
        if (isRight)
        {
            if (isFireBack == true)
            {
                print("回归右侧：" + isFireBack);
                float step = 5f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, startPos, step);
                if (transform.position == startPos)
                {
                    isFireBack = false;
                    isNextSkill = false;
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if (isFireBack == true)
            {
                print("回归左侧:" + isFireBack);
                float step = 5f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, leftStartPos, step);
                if (transform.position == leftStartPos)
                {
                    isFireBack = false;
                    isNextSkill = false;
                }
            }
        }
    }

    /// <summary>
    /// Only starts the approach; FireBallGo moves the boss 6 units outward of the perch and 1.5 up,
    /// then calls PlayFireBall.
    /// </summary>
    void FireBall()
    {
        isFireBallGo = true;
    }
    /// <summary>
    /// Drifts toward the far side at 5 units per second and fires four shots 0.75 s apart. After 6
    /// s, about 30 units of drift, FinishFIreBall ends the run.
    /// </summary>
    void PlayFireBall()
    {
        if (isRight)
        {
            rb.velocity = new Vector2(-5, 0);
        }
        else
        {
            rb.velocity = new Vector2(5, 0);
        }
        Attack();
        Invoke("Attack", 0.75f);
        Invoke("Attack", 1.5f);
        Invoke("Attack", 2.25f);
        Invoke("FinishFIreBall", 6);
    }

    /// <summary>
    /// Approach at 2 units per second; from the perch the 6 by 1.5 offset is about 6.2 units,
    /// roughly 3.1 s.
    /// </summary>
    void FireBallGo()
    {
        if(isRight)
        {
            if (isFireBallGo)
            {
                float step = 2f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, startPos + new Vector3(6f, 1.5f, 0f), step);
                if (transform.position == startPos + new Vector3(6f, 1.5f, 0f))
                {
                    isFireBallGo = false;
                    PlayFireBall();
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if (isFireBallGo)
            {
                float step = 2f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, leftStartPos + new Vector3(-6f, 1.5f, 0f), step);
                if (transform.position == leftStartPos + new Vector3(-6f, 1.5f, 0f))
                {
                    isFireBallGo = false;
                    PlayFireBall();
                }
            }
        }
    }
    void FireBallBack()
    {
        if (isRight)
        {
            if (isFireBallBack == true)
            {
                float step = 4f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, startPos, step);
                if (transform.position == startPos)
                {
                    isFireBallBack = false;
                    isNextSkill = false;
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else
        {
            if (isFireBallBack == true)
            {
                float step = 4f * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, leftStartPos, step);
                if (transform.position == leftStartPos)
                {
                    isFireBallBack = false;
                    isNextSkill = false;
                }
            }
        }
    }

    /// <summary>
    /// Flips side and places the boss 5 units outside the new perch, facing the matching way, so
    /// FireBallBack glides it in at 4 units per second and clears isNextSkill.
    /// </summary>
    void FinishFIreBall()
    {

        isRight = !isRight;
        print("飞回：FinishFIreBall" + isRight);

        if (isRight)
        {
            transform.position = new Vector3(startPos.x + 5, startPos.y, startPos.z);
            transform.localRotation = startRot;
            rb.velocity = new Vector2(0, 0);
            isFireBallBack = true;
        }
        else
        {
            transform.position = new Vector3(leftStartPos.x - 5, leftStartPos.y, leftStartPos.z);
            transform.rotation = leftStartRot;
            rb.velocity = new Vector2(0, 0);
            isFireBallBack = true;
        }
      
    }
    /// <summary>
    /// Each shot uses fire_z_rotation from the latest fixed step, so the four shots follow the
    /// player as the boss drifts.
    /// </summary>
    void Attack()
    {
        if (enemyType == "MoYingLong")
        {
            if (isRight == true)
            {
                // The angle is signed about the fire point's forward axis, which the turn to the
                // left reverses. On the right it aims at -angle; on the left it flips by 180 degrees.
                Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(new Vector3(0f, 0f, -fire_z_rotation)));
            }
            else
            {
                Instantiate(fireBall, fireBallPos.position, Quaternion.Euler(new Vector3(0f, 0f, 180 + fire_z_rotation)));
            }
        }
    }
  
  
    /// <summary>
    /// Only Bullet-tagged colliders with a nonzero attackValue deal damage; the health check below
    /// runs after any trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Bullet")
        {
            Bullet bullet = collision.transform.GetComponent<Bullet>();
            if (null != bullet)
            {
                if (bullet.attackValue != 0)
                {
                    if (enemyType == "MoYingLong")
                    {
                        if (null != MYLAudios[0])
                        {
                            AudioPlay(MYLAudios[0].clip);
                        }
                    }
               
                    Destroy(collision.gameObject);
                    hitLightObj.transform.position = collision.transform.position;
                    hitLight.Play();
                    // Damage is the bullet's attack minus defense, and never below 0.
                    int result = Mathf.Max(0, bullet.attackValue - defense);
                    // With attackValue 20 and defense 5 each hit takes 15, so 50 health goes 35,
                    // 20, 5 and then clamps to 0 on the fourth hit.
                    enemyBlood -= result;
                    if (enemyBlood <= 0)
                    {
                        enemyBlood = 0;
                        bossHealthBar.SetHealth(0);
                    }
                    else
                    {
                        bossHealthBar.SetHealth(enemyBlood);
                    }
                    
                }
            }
        }
        if (enemyBlood <= 0)
        {
            Dead();
        }
       
    }
  
    void Dead()
    {
        // Destroy is deferred, so a second trigger in the same frame must not die again.
        if (isDead)
        {
            return;
        }
        isDead = true;
        // Marks the kill on the GameManager singleton.
        GameManager.Instance.playerScore++;
        GameManager.Instance.isKillBoss = true;
        // Destroy takes effect at the end of the frame, so the sound and deadObj below still use
        // this transform's position.
        Destroy(gameObject);
        if (null != deadAudio)
        {
            AudioPlay(deadAudio.clip);
        }
        if (null != deadObj)
        {
            Instantiate(deadObj, transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Looks up OldPlayer every fixed step. The distance is horizontal only, and the aim and dash
    /// vectors are computed from playPos even on steps with no player.
    /// </summary>
    void GetDisTance()
    {
        if (null != FindObjectOfType<OldPlayer>())
        {
            GameObject play = FindObjectOfType<OldPlayer>().gameObject;
            playPos = play.transform.position;
            distance = Mathf.Abs((playPos - (Vector2)this.transform.position).x);
        }

        if (enemyType == "MoYingLong")
        {
            Vector3 lookDir = new Vector3(playPos.x, playPos.y+0.5f) - fireBallPos.position;

            // The angle from the aim vector to the fire point's right axis, signed about its
            // forward axis.
            fire_z_rotation = Vector3.SignedAngle(lookDir, fireBallPos.right, fireBallPos.forward);
        }
        if (enemyType == "MoYingLong")
        {
            chongCiDir = new Vector3(playPos.x, playPos.y + 0.5f) - ChongCiTra.position;
        }
    }



    /// <summary>
    /// PlayClipAtPoint plays through a temporary source at this position, so a clip started in Dead
    /// keeps playing after the boss is destroyed.
    /// </summary>
    public void AudioPlay(AudioClip clip)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }

    /// <summary>
    /// For "EHun" it picks one of the first two entries of MYLAudios and for "Pig" one of the first
    /// three; other types play nothing.
    /// </summary>
    void EnemyVoice()
    {
        if (enemyType == "EHun")
        {
            int result = Random.Range(0, 2);
            if (null != MYLAudios[result])
            {
                AudioPlay(MYLAudios[result].clip);
            }
        }
        if (enemyType == "Pig")
        {
            int result = Random.Range(0, 3);
            if (null != MYLAudios[result])
            {
                AudioPlay(MYLAudios[result].clip);
            }

        }
    }

}
