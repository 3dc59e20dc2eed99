/*
 * Controls one stone hazard, whose behaviour depends on the type string: "Static", "InitStatic",
 * "RightRun" or "LeftRun". When the OldPlayer comes within range horizontally, the body turns
 * Dynamic and the stone starts moving. A running stone has its velocity set every frame and
 * schedules its own destruction. It damages the player at most once, either by trigger contact or,
 * for run types, by a distance check. Stones are also destroyed once they fall below y = -10.
 */
using UnityEngine;

public class Stone : MonoBehaviour
{
    public int attack;
    public float speed;
    public int blood;
    public string type;
    public ParticleSystem hitLight;
    public GameController hitLightObj;

    Vector2 playPos;
    public float range;
    /// <summary>
    /// Both distances start at 9999 so no activation or hit happens before the player is first
    /// measured.
    /// </summary>
    float distanceX = 9999f;
    float distance = 9999f;
    bool isActive;
    bool isRun;
    Rigidbody2D rb;
    CircleCollider2D collider2D;
    public AudioSource stoneVoice;
    /// <summary>
    /// Counts hits; any value above zero blocks further damage from both the trigger and the
    /// distance check.
    /// </summary>
    int hurtNum;
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        collider2D = GetComponent<CircleCollider2D>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // InitStatic moves from its first frame and is destroyed after 8 s whether or not the
        // player comes near.
        if (type == "InitStatic")
        {
            isRun = true;

            Invoke("Dead", 8f);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // isActive makes the switch to a Dynamic body happen once; later frames only move the
        // stone.
        if (distanceX <= range && !isActive)
        {
            if (type == "Static")
            {
                rb.bodyType = RigidbodyType2D.Dynamic;
                isActive = true;
                isRun = true;
            }
            else if (type == "InitStatic")
            {
                rb.bodyType = RigidbodyType2D.Dynamic;
                isActive = true;
                isRun = true;
            }
            else if (type == "RightRun")
            {
                rb.bodyType = RigidbodyType2D.Dynamic;
                isActive = true;
                isRun = true;

                if (null != stoneVoice)
                {
                    AudioPlay(stoneVoice.clip);
                }


            }
            else if (type == "LeftRun")
            {
                rb.bodyType = RigidbodyType2D.Dynamic;
                isActive = true;
                isRun = true;
                if (null != stoneVoice)
                {
                    AudioPlay(stoneVoice.clip);
                }
            }



        }
        if (isRun)
        {
            if (type == "RightRun")
            {
                HitRunStone();
                // RightRun moves toward negative x and LeftRun toward positive x. The y velocity
                // is kept, so gravity still pulls the stone.
                rb.velocity = new Vector2(-speed, rb.velocity.y);
                // A new Dead is scheduled every running frame. The earliest one, 8 s after the
                // stone started running, destroys it.
                Invoke("Dead", 8f);

            }
            else if (type == "LeftRun")
            {
                HitRunStone();
                rb.velocity = new Vector2(speed, rb.velocity.y);
                Invoke("Dead", 8f);

            }
            else if (type == "Static")
            {
                // The vertical speed is forced to -speed each frame, replacing what gravity built
                // up, while x is left unchanged.
                rb.velocity = new Vector2(rb.velocity.x, -speed);
                Invoke("Dead", 5f);
            }
            else if (type == "InitStatic")
            {
                rb.velocity = new Vector2(rb.velocity.x, -speed);

            }
        }
        // Distances are refreshed last, so the checks above use the previous frame's values; the
        // first frame sees 9999.
        GetDisTance();
    }
    private void FixedUpdate()
    {
        OverRangeDead();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Sharing hurtNum with HitRunStone means a stone can hurt the player once even if both
        // checks hit.
        if (collision.tag == "Player" && hurtNum == 0)
        {
            hurtNum++;
            ShakeCamera.shakeCamera.enabled = true;
            GameManager.Instance.lifeValue -= attack;
            // Life is clamped at zero. For example, 3 life minus an attack of 5 gives -2, which
            // becomes 0 before the health bar is updated.
            if (GameManager.Instance.lifeValue <= 0)
            {
                GameManager.Instance.lifeValue = 0;
            }
            GameManager.Instance.healthBar.SetHealth(GameManager.Instance.lifeValue);
        }

    }

    void HitRunStone()
    {
        // For a radius of 0.5, a hit counts within 0.9 units of the player's position. This is
        // checked only while a run-type stone is moving.
        if (distance < collider2D.radius + 0.4f && hurtNum == 0)
        {
            hurtNum++;
            print("hitPlayer");
            ShakeCamera.shakeCamera.enabled = true;
            GameManager.Instance.lifeValue -= attack;
            if (GameManager.Instance.lifeValue <= 0)
            {
                GameManager.Instance.lifeValue = 0;
            }
            GameManager.Instance.healthBar.SetHealth(GameManager.Instance.lifeValue);
        }
    }
    void GetDisTance()
    {
        if (null != FindObjectOfType<OldPlayer>())
        {
            GameObject op = FindObjectOfType<OldPlayer>().gameObject;
            playPos = op.transform.position;
            // distanceX uses only the horizontal gap and drives activation; distance is the
            // straight-line gap used for run-stone hits.
            distanceX = Mathf.Abs((playPos - (Vector2)transform.position).x);
            distance = Vector3.Distance(playPos, transform.position);
        }

    }
    private void Dead()
    {
        Destroy(transform.gameObject);
    }
    void OverRangeDead()
    {
        // Catches stones that fall off the level before any timed Dead fires.
        if (transform.position.y <= -10f)
        {
            Dead();
        }
    }
    public void AudioPlay(AudioClip clip)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }
}
