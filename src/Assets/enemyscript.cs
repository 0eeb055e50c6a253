/*
 * Faces the John object and fires a bullet when John is under one unit away horizontally and 0.9
 * seconds have passed since the last shot. It is destroyed after three calls to Hit.
 */
using UnityEngine;

public class enemyscript : MonoBehaviour
{
    public GameObject John;
    public GameObject bulletPrefab;
    private Animator Animator;
    private int Health = 3;
    private float LastShoot;

    private bool Shoot;

    void Start()
    {
        Animator = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        if (John == null)
        {
            return;
        }
        var positionx = (John.transform.position - transform.position).x;
        // A target to the right or level gives scale x 1 and one to the left gives -1, and shoot
        // reads this sign to pick its direction.
        if (positionx >= 0)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        if (Mathf.Abs(John.transform.position.x - transform.position.x) < 1 && Time.time > LastShoot + 0.9f)
        {
            shoot();
            LastShoot = Time.time;
            // Shoot is true only on the frame a bullet fires, so the animator flag pulses.
            Shoot = true;
        }
        else
        {
            Shoot = false;
        }
        Animator.SetBool("shooting", Shoot);
    }
    private void shoot()
    {
        Debug.Log("Shoot");

        Vector3 direction;
        if (transform.localScale.x == 1)
        {
            direction = Vector2.right;
        }
        else
        {
            direction = Vector2.left;
        }
        var bullet = Instantiate(bulletPrefab, transform.position + direction * 0.1f, Quaternion.identity);
        bullet.GetComponent<bulletScript>().Setdirection(direction);
    }
    public void Hit()
    {
        Health--;
        // Health starts at 3, so the third hit brings it to 0 and destroys the enemy.
        if (Health == 0)
        {
            Destroy(gameObject);
        }
    }

}
