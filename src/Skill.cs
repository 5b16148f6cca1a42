/*
 * Moves the skill object through the children of the assigned path in child order, turning
 * smoothly toward each one. It destroys any enemy it touches. After the last child the index
 * returns to zero, so the route repeats.
 */
using UnityEngine;

public class Skill : MonoBehaviour
{

    [SerializeField]
    private GameObject m_path;
    [SerializeField]
    private float m_speed = 5;

    private Transform m_pathNode;

    private int m_pathNodeIndex;


    void Start()
    {
        
    }

    void Update()
    {
        if(m_pathNode == null)
        {
            GetNextPathNode();

            // Null here means the last child was passed. The index is reset, this frame does no
            // movement, and the next frame starts again at child 0.
            if(m_pathNode == null)
            {
                ReachedGoal();
                return;
            }
        }

        Vector3 direction = m_pathNode.position - transform.localPosition;
        float distFrame = m_speed * Time.deltaTime;

        // A node closer than one frame's travel counts as reached. At speed 5 and a 0.02 s frame,
        // that radius is 0.1.
        if (direction.magnitude <= distFrame)
        {
            m_pathNode = null;
            return;
        }

        // Moves along the world direction, whichever way the skill is turned
        transform.Translate(direction.normalized * distFrame, Space.World);

        Quaternion targetRotation = Quaternion.LookRotation(direction);
        // Lerp by deltaTime × 5 eases the turn. At 60 fps each frame closes about 8% of the
        // remaining angle.
        transform.rotation = Quaternion.Lerp(transform.rotation,
                                             targetRotation,
                                             Time.deltaTime * 5.0f);
    }

    void GetNextPathNode()
    {
        // Child order under the path object sets the visiting order.
        if(m_pathNodeIndex < m_path.transform.childCount)
        {
            m_pathNode = m_path.transform.GetChild(m_pathNodeIndex);
            ++m_pathNodeIndex;
            return;
        }

        m_pathNode = null;
        ReachedGoal();
    }

    void ReachedGoal()
    {
        m_pathNodeIndex = 0;
    }

    /// <summary>
    /// Destroying the enemy
    /// </summary>
    /// <param name="col"></param>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Enemy"))
        {
            // Destroying the enemy, whose collider can sit on a child
            Destroy(col.gameObject.GetComponentInParent<EnemyController>().gameObject);
        }
    }
}
