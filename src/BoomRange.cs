/*
 * Runs a short-lived blast of the kind named by boomType. A "MYLFire" blast plays its particles
 * and hurts the player once within 1.8 units. A "KLPBoom" blast hurts the player on trigger
 * contact. Every type but MYLFire, KLPBoom included, turns on camera shake and lasts 0.4 seconds.
 * BoomDead removes the blast after its delay or on a KLPBoom hit.
 */
using UnityEngine;

public class BoomRange : MonoBehaviour
{
    public Enemy KLPobj;
    public string boomType;
    public int attackValue = 20;
    public ParticleSystem MYLFireSystem;
    public GameObject MYLFireObj;
    public int MYLFireNum;
    private Vector3 playPos;
    /// <summary>
    /// Starts far above 1.8, so no damage is dealt before the player has been found.
    /// </summary>
    private float distance = 9999;
    /// <summary>
    /// Set after the first hit, so each fire blast deals damage only once.
    /// </summary>
    private bool isHurt;
    void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        if(boomType == "MYLFire")
        {
            MYLFireObj.transform.position = transform.position;
            MYLFireSystem.Play();
            Invoke("BoomDead", 0.6f);

        }
        else
        {
            ShakeCamera.shakeCamera.enabled = true;

            Invoke("BoomDead", 0.4f);
        }
  
    }
    void FixedUpdate()
    {
        if (boomType == "MYLFire")
        {
            GetDisTance();
            if (distance <= 1.8f && !isHurt)
            {
                isHurt = true;
                GameManager.Instance.lifeValue= GameManager.Instance.lifeValue - attackValue;
                // Clamps at zero so the health bar never gets a negative value; 15 life minus 20
                // becomes 0.
                if (GameManager.Instance.lifeValue <= 0)
                {
                    GameManager.Instance.lifeValue = 0;
                }
                GameManager.Instance.healthBar.SetHealth(GameManager.Instance.lifeValue);

            }
        }
    }

    void GetDisTance()
    {
        if (null != FindObjectOfType<OldPlayer>())
        {
            GameObject obj = FindObjectOfType<OldPlayer>().gameObject;
            playPos = obj.transform.position;

            distance = Vector3.Distance(playPos, transform.position);


        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.tag == "Player"&&boomType== "KLPBoom")
        {
            GameManager.Instance.lifeValue = GameManager.Instance.lifeValue - attackValue;
            if (GameManager.Instance.lifeValue <= 0)
            {
                GameManager.Instance.lifeValue = 0;
            }
            GameManager.Instance.healthBar.SetHealth(GameManager.Instance.lifeValue);
            BoomDead();
        }

    }



    void BoomDead()
    {
        Destroy(transform.gameObject);
    }
}
