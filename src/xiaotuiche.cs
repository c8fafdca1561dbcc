/*
 * On touching a live zombie in its own line (ZombieHp above 0, falseDie false), it plants in
 * columns 0 to 8 of that line via gezi.plantPlant, flagging each with noSharkAndAudio and
 * lihePlant. Zombies in the line at x ≤ 3 that are not isMubei stop, with walkSpeed and animator
 * speed set to 0. It then plays vanishEffect, destroyed after its main duration, and destroys
 * itself.
 */
using UnityEngine;

public class xiaotuiche : MonoBehaviour
{
    public int line;
    public ParticleSystem vanishEffect;
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Zombie"))
        {
            Zombie zombie=collision.gameObject.GetComponent<Zombie>();
            if(zombie.ZombieHp>0 && zombie.falseDie==false && zombie.line==line)
            {
                for(int i=0; i<9; i++)
                {
                    Planting newPlanting=gezi.plantPlant(i,line,10,false).GetComponent<Planting>();
                    newPlanting.noSharkAndAudio=true;
                    newPlanting.lihePlant=true;
                }
                GameObject[] zombies=GameObject.FindGameObjectsWithTag("Zombie");
                for(int i=0; i<zombies.Length; i++)
                {
                    Zombie testZombie=zombies[i].GetComponent<Zombie>();
                    if(testZombie.line==line)
                    {
                        if(zombies[i].transform.position.x<=3f && testZombie.isMubei==false)
                        {
                            Animator zombieAnim=zombies[i].GetComponent<Animator>();
                            testZombie.walkSpeed=0;
                            zombieAnim.speed=0;
                        }
                    }
                }
                                Vector3 spawnPos = transform.position;
                                ParticleSystem effect = Instantiate(vanishEffect, spawnPos, Quaternion.identity);
                                effect.Play();
                                Destroy(effect.gameObject, effect.main.duration);
                Destroy(gameObject);
            }
        }
    }
}
