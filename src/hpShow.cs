/*
 * Draws a health bar by scaling its first child's X by the parent's current-to-maximum HP ratio
 * each frame. The parent's tag picks the source: plants use Planting, and zombies use Zombie or,
 * when isMubei is set, mubei. Zombie bars are made opaque, and bars on kuanggong or ZombieDie
 * parents are hidden, by changing this object and its first three children.
 */
using UnityEngine;

public class hpShow : MonoBehaviour
{
    SpriteRenderer sra;
    GameObject child;
    // Start is called before the first frame update
    void Start()
    {
        sra = GetComponent<SpriteRenderer>();
        child = transform.GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        GameObject parent = transform.parent.gameObject;
        if(parent.CompareTag("LivePlant"))
        {
            Planting p = parent.GetComponent<Planting>();
            float maxHP = p.maxHP;
            float nowHp = p.HP;
            // A plant at 60 of 300 HP gets ratio 0.2, so the bar shrinks to a fifth of its width.
            float bl = nowHp / maxHP;
            child.transform.localScale = new Vector3(bl, 1, 1);
        }
        if (parent.CompareTag("Zombie") || parent.CompareTag("meihuo"))
        {
            // Only this renderer's alpha is tested, so the four colour writes happen once after a
            // fade rather than every frame; the object needs at least three children.
            if (sra.color.a <= 0.5)
            {
                SpriteRenderer sr = GetComponent<SpriteRenderer>();
                Color c = sr.color;
                c.a = 1;
                sr.color = c;
                SpriteRenderer sr1 = transform.GetChild(0).GetComponent<SpriteRenderer>();
                c = sr1.color;
                c.a = 1;
                sr1.color = c;
                SpriteRenderer sr2 = transform.GetChild(1).GetComponent<SpriteRenderer>();
                c = sr2.color;
                c.a = 1;
                sr2.color = c;
                SpriteRenderer sr3 = transform.GetChild(2).GetComponent<SpriteRenderer>();
                c = sr3.color;
                c.a = 1;
                sr3.color = c;
            }
            Zombie z = parent.GetComponent<Zombie>();
            if(z.isMubei == true)
            {
                mubei mb = parent.GetComponent<mubei>();
                child.transform.localScale = new Vector3(mb.hp / (float)(mb.maxhp), 1, 1);
                return;
            }
            float all = z.maxZombieHp + z.maxOneDefHp + z.maxTwoDefHp;
            float now = z.ZombieHp + z.oneDefHp + z.twoDefHp;
            // Negative armour values are subtracted back out so they count as zero. With maxima
            // 200, 100 and 0 and current values 150, -20 and 0, now goes from 130 to 150, giving a
            // ratio of 0.5.
            if(z.oneDefHp < 0)
            {
                now -= z.oneDefHp;
            }
            if(z.twoDefHp < 0)
            {
                now -= z.twoDefHp;
            }
            float bl = now / all;
            child.transform.localScale = new Vector3(bl, 1, 1);
        }
        if (parent.CompareTag("kuanggong") || parent.CompareTag("ZombieDie"))
        {
            // Zeroing alpha hides the bar once; later frames skip this because alpha is then below
            // 0.5.
            if (sra.color.a >= 0.5)
            {
                SpriteRenderer sr = GetComponent<SpriteRenderer>();
                Color c = sr.color;
                c.a = 0;
                sr.color = c;
                SpriteRenderer sr1 = transform.GetChild(0).GetComponent<SpriteRenderer>();
                c = sr1.color;
                c.a = 0;
                sr1.color = c;
                SpriteRenderer sr2 = transform.GetChild(1).GetComponent<SpriteRenderer>();
                c = sr2.color;
                c.a = 0;
                sr2.color = c;
                SpriteRenderer sr3 = transform.GetChild(2).GetComponent<SpriteRenderer>();
                c = sr3.color;
                c.a = 0;
                sr3.color = c;
            }
        }
    }
}
