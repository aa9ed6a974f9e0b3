/*
 * Walks this character straight toward the object tagged StaffTarget at two units per second,
 * facing it every frame. On entering that target's trigger it stops and sets two Animator flags.
 */
using UnityEngine;

public class MaleMoveAndSit : MonoBehaviour
{
    Transform target;
    float speed = 2;

    bool ReachAtTaxi;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once in Start, so the tagged target must already exist when this object
        // starts.
        target = GameObject.FindGameObjectWithTag("StaffTarget").transform;
    }

    // Update is called once per frame
    void Update()
    {
    
        if (!ReachAtTaxi) {
          
            transform.LookAt(target);

            float step = speed * Time.deltaTime;

            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }
    }





    private void OnTriggerEnter(Collider Other) {
        if (Other.gameObject.CompareTag("StaffTarget")) {
            ReachAtTaxi = true;
            GetComponent<Animator>().SetBool("ReachAtTaxi", true);
            GetComponent<Animator>().SetBool("TaxiReached", false);
            

        }
    }
}
