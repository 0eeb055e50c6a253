using UnityEngine;
using UnityEngine.SceneManagement;

public class caidas : MonoBehaviour
{
    private Rigidbody2D Rigidbody2D;
    // Start is called before the first frame update
    void Start()
    {
        Rigidbody2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        var character = collision.GetComponent<johnmove>();
        if (character != null)
        {
            LoadScene();
        }


    }
    public void LoadScene()
    {
        // Loads by name, so a scene called "titulo" must be in the build settings.
        SceneManager.LoadScene("titulo");
    }
    
}
