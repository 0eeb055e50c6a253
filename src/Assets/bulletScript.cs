/*
 * Moves a projectile along a direction given by its spawner and plays its sound through the main
 * camera's AudioSource at start. On its first trigger contact it damages any johnmove or
 * enemyscript it touches, then removes itself.
 */
using UnityEngine;

public class bulletScript : MonoBehaviour
{
    public AudioClip Sound;
    public float Speed;
    private Rigidbody2D Rigidbody2D;
    private Vector2 Direction;
    void Start()
    {
        Rigidbody2D = GetComponent<Rigidbody2D>();
        Camera.main.GetComponent<AudioSource>().PlayOneShot(Sound);

    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reapplied every frame and stays zero until Setdirection is called.
        Rigidbody2D.velocity = Direction * Speed;    
    }
    public void Setdirection(Vector2 direction)
    {
        Direction = direction;    
    }
    public void DestroyBullet()
    {
        Destroy(gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        var character = collision.GetComponent<johnmove>();
        var enemigo = collision.GetComponent<enemyscript>();
        if (character != null)
        {
            character.Hit();
        }
        if (enemigo != null)
        {
            enemigo.Hit();
        }
        DestroyBullet();
    }
}
