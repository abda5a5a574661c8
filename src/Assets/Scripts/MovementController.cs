/*
 * Moves the object on a grid by chasing a separate move-point transform: each frame the object
 * slides toward the point, and new input is read only after it arrives. Horizontal input is
 * checked before vertical, so a step is never diagonal. A target tile is taken only if no collider
 * on the blocking layers lies within 0.2 units of its centre.
 */
using UnityEngine;

public class MovementController : MonoBehaviour
{

    Rigidbody2D rb;

    [SerializeField]
    private float speed = 3.0f;
    public Transform movePoint;
    public LayerMask whatStopsMovement;
    // Start is called before the first frame update
    void Start()
    {
        PlayerData.Instance.movePoint = movePoint;
        // Detaching the point keeps it in place while the object moves toward it. As a child, it
        // would move along with the object.
        movePoint.parent = null;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);

        // MoveTowards lands exactly on the target without overshooting, so an exact zero is
        // reached once the step completes.
        if (Vector3.Distance(transform.position, movePoint.position) <= 0f)
        {
            float moveHorizontal = Input.GetAxisRaw("Horizontal");
            if (Mathf.Abs(Input.GetAxisRaw("Horizontal")) == 1f)
            {

                if (moveHorizontal < 0)
                {
                    gameObject.GetComponent<Animator>().SetBool("walkRight", false);
                    gameObject.GetComponent<Animator>().SetBool("walkLeft", true);
                }

                else if (moveHorizontal > 0)
                {
                    gameObject.GetComponent<Animator>().SetBool("walkLeft", false);
                    gameObject.GetComponent<Animator>().SetBool("walkRight", true);
                }

                if (!Physics2D.OverlapCircle(movePoint.position + new Vector3(Input.GetAxisRaw("Horizontal"), 0, 0), .2f, whatStopsMovement))
                {
                    movePoint.position += new Vector3(Input.GetAxisRaw("Horizontal"), 0, 0);
                }
            }

            else if (Mathf.Abs(Input.GetAxisRaw("Vertical")) == 1f)
            {
                if (!Physics2D.OverlapCircle(movePoint.position + new Vector3(0f, Input.GetAxisRaw("Vertical"), 0f), .2f, whatStopsMovement))
                {
                    movePoint.position += new Vector3(0f, Input.GetAxisRaw("Vertical"), 0f);
                }
            }


        }
    }
}
