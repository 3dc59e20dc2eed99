/*
 * Drives a projectile whose behaviour is chosen by bulletType. A "GoldBullet" flies along its
 * right axis and is destroyed after 1.3 s. An "EHFireBullet" plays a sound, starts moving after
 * 0.4 s, halts on first Ground contact and is destroyed after 3 s. A "MYLFireBullet" moves at once
 * and, on Ground contact or after 2 s, leaves a MYLFireBoomRange instance and is destroyed. Ground
 * hits by fire bullets enable the shared ShakeCamera.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float moveSpeed = 18;
    /// <summary>
    /// Damage that Boss reads on a hit before subtracting defense; a value of 0 is ignored there.
    /// </summary>
    public int attackValue = 20;
    private Rigidbody2D rb;

    public bool isEnemyBullet;

    public string bulletType;

    /// <summary>
    /// isAttack lets fire bullets move; isFireStop freezes them after the first Ground contact.
    /// </summary>
    private bool isAttack;
    private bool isFireStop;

    public AudioSource fireBulletAudio;
    public AudioSource fireOnGround;

    public ParticleSystem MYLFireSystem;
    public GameObject MYLFireBoomRange;

    private int MYLFireNum;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    // Start is called before the first frame update
    void Start()
    {
        if(bulletType=="GoldBullet")
        {
            Invoke("Dead", 1.3f);
        }
        if (bulletType == "EHFireBullet")
        {
            if (null != fireBulletAudio)
            {
                AudioPlay(fireBulletAudio.clip);
            }

            Invoke("EHunFire", 0.4f);
            Invoke("Dead", 3f);
        }
        if (bulletType == "MYLFireBullet")
        {
            if (null != fireBulletAudio)
            {
                AudioPlay(fireBulletAudio.clip);
            }
            EHunFire();
            Invoke("Dead", 2f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(bulletType=="EHFireBullet")
        {
            if (isAttack && isFireStop == false)
            {
                // Moves along its own right axis in world space, so the z rotation given at spawn
                // sets the flight direction.
                transform.Translate(transform.right * moveSpeed * Time.deltaTime, Space.World);
            }
        }
      
        if (bulletType == "GoldBullet")
        {
            transform.Translate(transform.right * moveSpeed * Time.deltaTime, Space.World);
        }

        if (bulletType == "MYLFireBullet")
        {
           
            if (isAttack && isFireStop == false)
            {
                transform.Translate(transform.right * moveSpeed * Time.deltaTime, Space.World);
            }   
        }

       
    }
    void Dead()
    {
        if (bulletType == "MYLFireBullet")
        {
            Instantiate(MYLFireBoomRange,transform.position,Quaternion.identity);
        }
        Destroy(transform.gameObject);

    }
    private void EHunFire()
    {
        isAttack = true;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // isFireStop makes only the first Ground contact count; a GoldBullet ignores the ground.
        if (collision.tag == "Ground" && isFireStop == false)
        {
            if(bulletType== "EHFireBullet")
            {
                if (fireOnGround != null)
                {
                    AudioPlay(fireOnGround.clip);
                }
                ShakeCamera.shakeCamera.enabled = true;

                isFireStop = true;
            }
            else if (bulletType == "MYLFireBullet")
            {
                if (fireOnGround != null)
                {
                    AudioPlay(fireOnGround.clip);
                }
                ShakeCamera.shakeCamera.enabled = true;
                isFireStop = true;
                Dead();
            }
       
        }
    }

    public void AudioPlay(AudioClip clip)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);

    }
}
