/*
 * Drives the player: each frame it reads horizontal input and the W and Space keys, mirrors the
 * sprite through scale and fires bullets, and FixedUpdate applies the movement. Hit lowers Health,
 * and life() then removes one Life icon and sets the hurt and defeat flags that Update passes to
 * the Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class johnmove : MonoBehaviour
{
    public GameObject bulletPrefab;
    public AudioClip Sound;
    public float Speed;
    public float JumpForce;
    private Rigidbody2D Rigidbody2D;
    private Animator Animator;
    private float Horizontal;
    private bool Grounded;
    private float lastShoot;
    public GameObject[] Life;
    private int Health;
    private bool NoExist = false;
    private bool Hurting = false;

    private bool Shoot;
    void Start()
    {

        // Health starts at the number of icons, so each icon stands for one hit.
        Health = Life.Length;
        Rigidbody2D = GetComponent<Rigidbody2D>();
        Animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Horizontal = Input.GetAxisRaw("Horizontal");
        if (Horizontal < 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }else if (Horizontal > 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        Animator.SetBool("runing", Horizontal != 0.0f);
        Animator.SetBool("jump", !Grounded);
        Animator.SetBool("Loose", NoExist);
        Animator.SetBool("hurt", Hurting);
        Animator.SetBool("shoot", Shoot);
        Debug.DrawRay(transform.position, Vector3.down*0.1f,Color.red);
        // Grounded is true when any collider lies within 0.1 units below the pivot, and jumping is
        // allowed only then.
        if (Physics2D.Raycast(transform.position, Vector3.down, 0.1f))
        {
            Grounded = true;
        }
        else
        {
            Grounded = false;
        }
        
        if (Input.GetKeyDown(KeyCode.W) && Grounded)
        {
            Jump();
        }
        // Shots fire at most once per 0.25 seconds, and Shoot stays true only on the firing frame.
        if(Input.GetKeyDown(KeyCode.Space) && Time.time > lastShoot + 0.25f)
        {
            shoot();
            lastShoot = Time.time;
            Shoot = true;
        }
        else
        {
            Shoot = false;
        }
    }
    private void shoot()
    {

        Vector3 direction;
        if (transform.localScale.x == 1)
        {
            direction = Vector2.right;

        }
        else
        {
            direction = Vector2.left;
        }
        // The bullet appears 0.15 units in front and gets its direction right after it is created.
        var bullet = Instantiate(bulletPrefab, transform.position+direction*0.15f, Quaternion.identity);
        bullet.GetComponent<bulletScript>().Setdirection(direction);
    }
    private void Jump()
    {
        Rigidbody2D.AddForce(Vector2.up * JumpForce);
    }
    void FixedUpdate()
    { 
        // Horizontal speed is the raw axis value of -1, 0 or 1, while vertical velocity is kept so
        // gravity and the jump force still act.
        Rigidbody2D.velocity = new Vector2(Horizontal, Rigidbody2D.velocity.y);
    }

    public void Hit()
    {
        Health--;
        life();
        Camera.main.GetComponent<AudioSource>().PlayOneShot(Sound);
    }
    public void GameOver()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex -1);
    }
    void life()
    {
        // With three icons, hits bring Health to 2, 1 and then 0, destroying Life[2], Life[1] and
        // then Life[0]. The last hit also sets NoExist for the defeat animation.
        if (Health == 0)
        {
            Destroy(Life[0].gameObject);
            Hurting = true;
            NoExist = true;
        }else if (Health < 2)        
        {
            Destroy(Life[1].gameObject);
            Hurting = true;
        }
        else if (Health < 3)
        {
            Destroy(Life[2].gameObject);
            Hurting = true;
        }
        else if (Health < 4)
        {
            Destroy(Life[3].gameObject);
            Hurting = true;
        }
        else if (Health < 5)
        {
            Destroy(Life[4].gameObject);
            Hurting = true;
        }
    }
    public void noHit()
    {
        // Clears the flag that Hit sets, so the Animator's hurt flag goes false on the next
        // Update.
        Hurting = false;
    }
}
