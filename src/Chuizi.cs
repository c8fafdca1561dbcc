/*
 * A hammer that, while First.teshuState is 3 and First.gameState is 2, eases toward the mouse
 * every frame. On a left click it plays its swing animation and sound and deals 510 damage to a
 * Zombie-tagged object inside a box around it. It destroys itself once fs.isWin is set.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class Chuizi : MonoBehaviour
{
    Vector3 velocity = Vector3.zero; 
    public float smoothTime = 0.02f;
    Quaternion startRotation;
    Vector3 vc2;
    public First fs;
    void Start(){
        startRotation = transform.rotation;
    }
    void OnMouseDown(){
    }
    void gensui(){
        Vector3 mousePoint = Input.mousePosition;
        // ScreenToWorldPoint needs a positive distance from the camera to place the point; z is
        // zeroed again afterwards to keep the hammer on the 2D plane.
        mousePoint.z = Camera.main.nearClipPlane + 1;
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(mousePoint); // 转化为3维数值
        mousePos.z = 0;
        mousePos.x += 0.15f; // 若设置为0，铲子会立即吸附到鼠标中心，所以应该偏移
        mousePos.y += 0.8f; // 让陨石锤的攻击点更大

        // The velocity field carries damping state between frames, so with smoothTime 0.02 the
        // hammer trails the cursor only slightly.
        transform.position = Vector3.SmoothDamp(transform.position, mousePos, ref velocity, smoothTime);
    }
    void dianji(){
        if(Input.GetMouseButtonDown(0)){
            Animator a = GetComponent<Animator>();
            transform.rotation =startRotation;
            a.Play("chui",0,0);

            GetComponent<AudioSource>().Play();


            GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
            for (int i = 0; i < zombies.Length; i++){
                Zombie z = zombies[i].GetComponent<Zombie>();
                // The hit box is offset from the hammer: x from -0.85 to +0.8 and y from -2.9 to
                // -0.5. With the hammer at (0,0), a zombie at (0.3,-1) is hit but one at (0.3,0)
                // is not; the break limits each click to one zombie.
                if(zombies[i].transform.position.x < (transform.position.x+0.8) && zombies[i].transform.position.x > (transform.position.x-0.85) && zombies[i].transform.position.y < (transform.position.y-0.5) && zombies[i].transform.position.y > (transform.position.y-2.9)){
                    z.TakeDamage(510,0,true);
                    break;
                }
            }
        }
    }
    void Update()
    {
        if(fs.isWin){Destroy(gameObject);}
        if(First.teshuState == 3 && First.gameState == 2){
            gensui();
            dianji();
        }
    }
}
