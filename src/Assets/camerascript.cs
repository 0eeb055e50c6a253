using UnityEngine;

public class camerascript : MonoBehaviour
{
    public GameObject john;
    void Update()
    {
        if (john != null)
        {
            // Only x and y follow the target, while z is kept so the camera keeps its depth.
            Vector3 temporal = transform.position;
            temporal.x = john.transform.position.x;
            temporal.y = john.transform.position.y;
            transform.position = temporal;
        }
    }
}
