using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Moves on the input axes, keeps the camera over the player, and shoots toward a click or tap at
/// most once every half second.
/// </summary>
public class PlayerController : MonoBehaviour
{
    private float m_movementSpeed;

    [SerializeField]
    private GameObject m_bulletSpawnPoint;
    [SerializeField]
    private GameObject m_bulletPrefab;

    private float m_cd;
    private float m_ocd;
    private bool m_canShoot;

    void Start()
    {
        // Movement speed in units per second, scaled by the axis value.
        m_movementSpeed = 2;
        m_ocd = 0.5f;
        m_cd = m_ocd;

        m_canShoot = true;
    }

    void Update()
    {
        // Example: with m_ocd 0.5, a shot stops further shots for 0.5 seconds.
        if (!m_canShoot)
        {
            m_cd -= Time.deltaTime;

            if (m_cd <= 0)
            {
                m_cd = m_ocd;
                m_canShoot = true;
            }
        }
    }

    // Runs every frame: a click or an ended touch lasts one frame, which may run no physics step
    private void LateUpdate()
    {
        // Movement of the player
        float hValue = Input.GetAxis("Horizontal");
        float vValue = Input.GetAxis("Vertical");

        // Moves only on X and Z, so the height never changes.
        transform.position = new Vector3(transform.position.x + (hValue * m_movementSpeed * Time.deltaTime),
                                         transform.position.y,
                                         transform.position.z + (vValue * m_movementSpeed * Time.deltaTime));

        // Making the camera follow the player
        Camera.main.transform.position = new Vector3(transform.position.x,
                                                     Camera.main.transform.position.y,
                                                     transform.position.z);

        // If the game is played on windows
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Input.GetMouseButtonDown(0) && 
                !EventSystem.current.IsPointerOverGameObject())
            {
                // Making a virtual line from the mouse position to the field
                // to determine a world position for the player to look at
                // to find which direction the player is shooting from
                Ray mouseDirection = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hitInfo;

                // Aims only when the ray hits a collider within 1000 units; otherwise the bullet
                // flies along the current facing.
                if (Physics.Raycast(mouseDirection, out hitInfo, 1000.0f))
                {
                    // Looking at the position calculated
                    Vector3 targetPos = hitInfo.point;
                    // Levels the target so the player turns only around the Y axis.
                    targetPos.y = transform.position.y;

                    transform.LookAt(targetPos);
                }

                // Shooting bullets
                if (m_canShoot)
                {
                    ShootBullet();
                    m_canShoot = false;
                }
            }
        }
        // For android build
        else if (Application.platform == RuntimePlatform.Android)
        {
            // For mobile support
            if (Input.touchCount > 0)
            {
                // For mobile, only allow 1 finger input, as well as not to press
                // the ui elements
                if (Input.GetTouch(0).phase == TouchPhase.Ended &&
                    !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    // Making a virtual line from the mouse position to the field
                    // to determine a world position for the player to look at
                    // to find which direction the player is shooting from
                    Ray mouseDirection = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hitInfo;

                    if (Physics.Raycast(mouseDirection, out hitInfo, 1000.0f))
                    {
                        // Looking at the position calculated
                        Vector3 targetPos = hitInfo.point;
                        targetPos.y = transform.position.y;

                        transform.LookAt(targetPos);
                    }

                    // Shooting bullets
                    if (m_canShoot)
                    {
                        ShootBullet();
                        m_canShoot = false;
                    }
                }
            }
        }
    }

    private void ShootBullet()
    {
        // The bullet inherits the spawn point's rotation, so it flies the way the player faces.
        GameObject tempBullet = Instantiate(m_bulletPrefab, m_bulletSpawnPoint.transform.position,
            m_bulletSpawnPoint.transform.rotation);

        tempBullet.GetComponent<BulletController>().SetBulletDamage(1);

        // Bullets that hit nothing are removed after three seconds.
        Destroy(tempBullet, 3);
    }
}
