/*
 * A pickup that checks each frame whether the player is within 0.5 units. For changeType "Fire" it
 * plays a sound, switches OldPlayer into its fire form, activates the newObj objects, removes
 * shenDian, leaves boomObj behind and destroys itself. Other types are never consumed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangePlayer : MonoBehaviour
{
    public string changeType;
    public List<GameObject> newObj;
    public GameObject boomObj;
    private bool isChange;

    private float distance = 9999f;
    private Vector2 playPos;


    public GameObject shenDian;
    public AudioSource goldMusic;

    private void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        GetDistance();
        if (distance <= 0.5f && isChange == false)
        {
            // isChange keeps the change from repeating while Destroy is pending.
            ChangePlayerType();

        }
    }

    void ChangePlayerType()
    {

        if (changeType == "Fire")
        {
            isChange = true;
            if(null!=goldMusic)
            {
                AudioPlay(goldMusic.clip);
            }
            
            OldPlayer.instance.animator.SetBool("isChangeToFire", true);

            OldPlayer.instance.isChangeToFire = true;
            for (int i = 0; i < newObj.Count; i++)
            {
                newObj[i].SetActive(true);
            }
            if(null!=shenDian)
            {
                Destroy(shenDian);
            }

            Dead();
        }
    }

    void Dead()
    {
        Instantiate(boomObj, transform.position, Quaternion.identity);
        Destroy(transform.gameObject);
    }

    void GetDistance()
    {
        if (null != FindObjectOfType<OldPlayer>())
        {
            GameObject play = FindObjectOfType<OldPlayer>().gameObject;
            playPos = play.transform.position;
            // playPos becomes a Vector3 with z 0, so this pickup's z also counts toward the 0.5
            // limit.
            distance = Vector3.Distance(playPos, this.transform.position);
        }

    }
    public void AudioPlay(AudioClip clip)
    {
        AudioSource.PlayClipAtPoint(clip, transform.position);
    }
}
