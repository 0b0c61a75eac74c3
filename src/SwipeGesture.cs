/*
 * Turns a pointer swipe into a launch force on the gilli. Update records the press time and world
 * position and tracks the held state; while held and the gilli is flickable, FixedUpdate drags a
 * touch object under the pointer and raycasts there. Touching the collider named Gilli while
 * mIsFlickable is set fires HitGilli, which turns swipe speed into a force scaled by the selected
 * thanda. Releasing clears mIsFlickable, so it must be set again before another hit.
 */
using UnityEngine;

public class SwipeGesture : MonoBehaviour
{
    public Gilli _Gilli;
    ThandaData mThandaData;
    public Thandas _Thandas;
    private float startTime;
    private Vector3 startPos;
    public GameObject _touchObj;

    bool mIsClicked;
    public bool IsClicked
    {
        get
        {
            return mIsClicked;
        }
        set
        {
            mIsClicked = value;
        }
    }

    private void Start()
    {
        SetThandaData();
    }

    void SetThandaData()
    {
        // Read once in Start, so a later change of selectedThanda leaves factor unchanged.
        mThandaData = _Thandas._ThandaArray[_Thandas.selectedThanda];

        // Example: _Power 1 gives 80 + 120 = 200, and _Strength 1 gives 70 + 60 = 130.
        factor.x = 80 + mThandaData._Power * 60 * 2;
        factor.y = 70 + mThandaData._Strength * 30 * 2;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            OnMouseDown();
            IsClicked = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (mIsFlickable)
            {
                mIsFlickable = false;
            }
            IsClicked = false;
        }
    }

    private void FixedUpdate()
    {
        if (IsClicked && _Gilli._GilliState == GilliState.eFLICKABLE)
        {
            Vector3 hit = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // With deltaTime 0.01 or more the lerp factor reaches 1, so the object snaps to the
            // pointer.
            _touchObj.transform.position = Vector3.Lerp(_touchObj.transform.position, new Vector3(hit.x, hit.y, 0f), Time.deltaTime * 100);
            RaycastHit2D raycastHit = Physics2D.Raycast(hit, Vector2.zero);
            if (raycastHit.collider != null && raycastHit.collider.name == "Gilli" && mIsFlickable == true)
            {
                HitGilli();
            }
        }
    }


    public bool mIsFlickable;
    Vector2 factor = new Vector2(100f, 85f);

    void OnMouseDown()
    {
        // record start time and position
        startTime = Time.time;
        startPos = Input.mousePosition;
        startPos.z = transform.position.z - Camera.main.transform.position.z;
        startPos = Camera.main.ScreenToWorldPoint(startPos);
    }

    void HitGilli()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads);
        Time.timeScale = PlayerPrefs.GetFloat("TimeScaleValue");
        SoundHandler.Instance.PlayWoodHit();

        _Gilli._GilliState = GilliState.eFLYING;
        IsClicked = false;
        _Gilli.GetComponent<CircleCollider2D>().enabled = false;

        Vector3 hit = Input.mousePosition;
        hit.z = transform.position.z - Camera.main.transform.position.z;
        hit = Camera.main.ScreenToWorldPoint(hit);

        Vector3 force = hit - startPos;
        force.z = force.magnitude;
        // Distance over elapsed seconds gives speed: 2 units in 0.1 s gives 20.
        force = force / (Time.time - startTime);

        // Components above 20 become a random value near 20, capping fast swipes.
        if (force.x > 20)
        {
            force.x = Random.Range(19f, 22f);
        }
        if (force.y > 20)
        {
            force.y = Random.Range(20f, 22f);
        }

        force.x *= factor.x;
        force.y *= factor.y;

        force.z = 0;

        // A leftward swipe yields no force at all.
        if (force.x < 0)
        {
            force.x = 0;
            force.y = 0;
        }
        // Clearing velocity first makes the new force alone set the flight.
        _Gilli._rigidBody.velocity = Vector2.zero;
        _Gilli._rigidBody.AddForce(new Vector2(force.x, force.y));
    }
}
