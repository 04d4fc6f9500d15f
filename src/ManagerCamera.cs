/*
 * Each frame aims the camera at posLookKhungThanh and, while a posAction target is set, glides
 * toward it, clearing the target near or past the look point.
 */
using UnityEngine;

public class ManagerCamera : MonoBehaviour
{
    public Transform posLookKhungThanh;
    private Transform posAction;
    private float speedMove = 30f;
    private float distanceKhungThanh = 15f;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public Transform setPosAction
    {
        set
        {
            posAction = value;
        }
        get
        {
            return posAction;
        }
    }
    // Update is called once per frame

    void Update()
    {
        this.transform.LookAt(posLookKhungThanh);
        if (posAction != null)
        {
            // MoveTowards never overshoots the target; at 30 units per second and 60 fps each step
            // is 0.5 units.
            this.transform.position = Vector3.MoveTowards(this.transform.position,posAction.position,Time.deltaTime * speedMove);
        }
        if(posAction != null &&  Vector3.Distance(this.transform.position,posLookKhungThanh.position) <= distanceKhungThanh)
        {
            posAction = null;
        }    
        // Passing the look point along z clears the target even when still farther than
        // distanceKhungThanh from it.
        if(this.transform.position.z >posLookKhungThanh.position.z)
        {
            posAction = null;
        }
    }
    public void SetPosition(Vector3 pos)
    {
        this.transform.position = pos;
    }

}
