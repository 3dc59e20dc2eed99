/*
 * Each frame copies localSprite's flipX onto this object's own SpriteRenderer, so this sprite
 * always faces the same way as the referenced one.
 */
using UnityEngine;

public class OldMove : MonoBehaviour //这个脚本挂载在Sprite上
{
    private SpriteRenderer sprite;
    public SpriteRenderer localSprite; //用于获取左右图层的flipx方向
    void Awake()
    {
        sprite = GetComponent<SpriteRenderer>();
    }
    void Update()
    {
        Move();
    }

    //对应本地位置面向方向
    private void Move()
    {
        if (localSprite.flipX == true)
        {
            sprite.flipX = true;
        }
        else
        {
            sprite.flipX = false;
        }
    }
}
