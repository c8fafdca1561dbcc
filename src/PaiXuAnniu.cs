/*
 * A button that shows sprite2 on hover and sprite1 on exit, and on a click with Id 0 asks kacao to
 * run daoxu.
 */
using UnityEngine;

public class PaiXuAnniu : MonoBehaviour
{
    public int Id;
    public guanqiaStart kacao;
    public SpriteRenderer sprite;
    public Sprite sprite1;
    public Sprite sprite2;
    void OnMouseEnter()
    {
        sprite.sprite = sprite2;
    }
    void OnMouseExit()
    {
        sprite.sprite = sprite1;
    }
    void OnMouseDown()
    {
        if (Id == 0)
        {
            kacao.daoxu();
        }
    }
}
