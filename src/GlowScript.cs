/*
 * Fades the sprite's alpha from 0 to 1 and back every two seconds, keeping its colour.
 */
using UnityEngine;

public class GlowScript : MonoBehaviour
{

    tk2dSprite _Sprite;

    void Start()
    {
        _Sprite = GetComponent<tk2dSprite>();
    }


    void Update()
    {

        if (_Sprite)
            _Sprite.color = new Color(_Sprite.color.r, _Sprite.color.g, _Sprite.color.b, Mathf.PingPong(Time.time, 1.0f));

    }

}
