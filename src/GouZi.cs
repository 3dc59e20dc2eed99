/*
 * Runs a thrown hook through numbered states. useGouZi launches it diagonally toward the side the
 * player faces. The first trigger with a Gold-tagged object stores that object's Buff and starts
 * the return, and Update then pulls the hook and the carried object toward playerPos. A trigger
 * with the Player during the return applies the Buff and destroys the object, with gouNum,
 * hasThing and the stored collision fields carrying the catch between these callbacks.
 */
using UnityEngine;

public class GouZi : MonoBehaviour
{
	private Rigidbody2D rb;
	public SpriteRenderer oldSprite; //旧面的图层
	public int gouState = 0; //状态0：抛出  状态1：停止  状态2：归位  状态3：完成
	public Transform playerPos; //角色的位置

	private int gouNum; //信物的次数
	private Transform collisionPos;    //信物碰撞体的坐标
	private bool hasThing = false;    //是否已经碰到信物
	private GameObject collisionObj;   //撞到的对象
	private string collisionType; //碰撞体类型

	public OldPlayer oldPlayer;
	public Buff buff;  //获得的信物
	public HealthBar healthBar; //发市币标
	public HealthBar moneyBar; //现钞标

    public AudioSource getThingAudio; //获取信物的音效

	void Awake()
    {
		rb = GetComponent<Rigidbody2D>();
	}

    void Update()
    {
        if(gouState == 2)   //信物归位
        {
			// Velocity is cleared every frame so physics does not fight the scripted pull, which
			// moves 20 units per second, about 0.33 units per frame at 60 fps.
			rb.velocity = new Vector2 (0, 0);
			float step = 20f * Time.deltaTime;
			if (null != playerPos)
			{
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, playerPos.position, step);
			    if(hasThing == true)
                {
					collisionPos.localPosition = Vector3.MoveTowards(collisionPos.localPosition, playerPos.position, step);
				}
			}
        }
    }

    //抛出勾子
    public void useGouZi()
    {
        // A throw is only accepted before the return starts, so once state 2 or 3 is reached this
        // does nothing; gouNum is reset so the next Gold contact counts as the first.
        if (gouState == 0 || gouState == 1)
        {
            gouState = 1;
            gouNum = 0;
            if (oldPlayer.facingRight)
                rb.velocity = new Vector2(6f, 6f);
            else
                rb.velocity = new Vector2(-6f, 6f);
        }
    }

    //触碰信物
    private void OnTriggerEnter2D(Collider2D collision)
    {
		string collisionType = collision.gameObject.tag;
        if(collisionType == "Gold")     //信物
        {
			gouNum += 1;
            if (gouNum == 1)    //只触碰信物一次，防止多个信物触碰体影响
            {
                gouState = 2;   //勾子归位

				//获取信物
                if (hasThing == false)
                {
                    if (null != getThingAudio)
                        AudioPlay(getThingAudio.clip);
                
					buff = collision.gameObject.GetComponent<Buff>();
                    hasThing = true;
                    collisionObj = collision.gameObject;
                    collisionPos = collision.transform;
                }
            }
        }
        else if(collisionType == "Player")    //人物
        {
            // Touching the player only completes the catch while returning; in states 0 and 1 the
            // contact is ignored.
            if (gouState == 2) {
                gouState = 3;
				hasThing = false;

				//获取信物
				GetBuff();
            }
        }
    }

    //获取信物
    private void GetBuff() {
        // Any other buffType applies nothing, but the object is still destroyed below.
        if (buff.buffType == "Gold") {
            //获取发市币
            GameManager.Instance.money += buff.value;	
            moneyBar.SetHealth(GameManager.Instance.money);
        } else if (buff.buffType == "DianZan") {
            //获取点赞猫雷
            OldPlayer.instance.isQiangHua = true;
            OldPlayer.instance.maoLei.SetActive(true);
        } else if (buff.buffType == "TouBi") {
            //获取现钞
            GameManager.Instance.money += buff.value;
            GameManager.Instance.moneyBar.SetHealth(GameManager.Instance.money);
        } else if (buff.buffType == "ShouCang") {
            //获取收藏夹
            GameManager.Instance.lifeValue += buff.value;
            GameManager.Instance.maxHealth += buff.value;

            // The maximum is raised before the value is set because a Slider clamps its value to
            // its current maximum; with max 100 and value 20, setting life 120 first would clamp
            // it to 100.
            GameManager.Instance.healthBar.AddMaxHealth(GameManager.Instance.maxHealth);		
				GameManager.Instance.healthBar.SetHealth(GameManager.Instance.lifeValue);

        }

        Dead();    //删除物体
    }

	void Dead()
	{
		Destroy(collisionObj);
    }

    //播放音效
    public void AudioPlay(AudioClip clip)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }

}
