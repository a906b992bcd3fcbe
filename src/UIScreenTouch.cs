/*
 * Turns a single-finger touch or a left-mouse drag into per-frame direction vectors for every
 * registered listener. While pressed, each frame sends the screen-space movement since the last
 * frame. After release, listeners keep receiving the last movement direction scaled to length 10
 * until 0.8 seconds have passed since the press. Presses that start over UI are ignored, and
 * pausing clears all drag state.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIScreenTouch : MonoBehaviour
{
    public delegate void ScreenTouchEvent(Vector3 _dir);
    public List<ScreenTouchEvent> touchEventList = new List<ScreenTouchEvent>();

    /// <summary>
    /// The window is measured from the press, not from the release; see the countdown in Update.
    /// </summary>
    private const float m_maxTime = 0.8f;

    private bool m_isPressed;
    private Vector3 m_startPos;
    private Vector3 m_touchPos;
    private Vector3 m_preDir;

    private float m_time = 0.0f;

    public Camera useCamera;

    //----------------------------------------------
    protected bool m_isNeedMove = false;

    //----------------------------------------------
    public bool m_isPause = false;
    public bool isPause
    {
        get
        {
            return m_isPause;
        }
        set
        {
            m_isPause = value;

            if (false == m_isPause)
            {
                m_startPos = Vector3.zero;
                m_touchPos = Vector3.zero;
                SetPressed(false);
                m_isNeedMove = false;
            }
        }
    }
    //----------------------------------------------
    private void Start()
    {
        SetPressed(false);
        m_isNeedMove = false;
    }

    protected void SetPressed(bool _isPress)
    {
        m_isPressed = _isPress;

        if (m_isPressed)
        {
            // The countdown restarts only on a press, and a release leaves it running.
            m_time = m_maxTime;
        }
    }

    //----------------------------------------------
    private void Input_ClickDown(Vector3 _pos)
    {
        if (null != useCamera)
        {
            Ray _ray = useCamera.ScreenPointToRay(_pos);

            // When InputMgr.IsCheckUIRect reports true for this ray, the press is dropped, and
            // neither a drag nor a follow-through runs.
            if (true == InputMgr.IsCheckUIRect(_ray))
            {
                m_isNeedMove = false;
                return;
            }
        }

        m_startPos = m_touchPos = _pos;

        m_isNeedMove = true;
        SetPressed(true);
    }

    private void Input_clickMove(Vector3 _pos)
    {
        m_touchPos = _pos;
    }

    private void Input_ClickUp(Vector3 _pos)
    {
        SetPressed(false);
    }

    //----------------------------------------------
    // Update is called once per frame
    void Update()
    {
        if (isPause)
        {
            //멈춤 상태일땐 멈추임
            m_startPos = Vector3.zero;
            m_touchPos = Vector3.zero;
            SetPressed(false);
            m_isNeedMove = false;
            return;
        }

        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer)
        {

            if (0 < Input.touchCount)
            {
                // Only the first touch is read, and further fingers are ignored.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    Input_ClickDown(Input.GetTouch(0).position);
                }else
                    if ((Input.GetTouch(0).phase == TouchPhase.Moved) ||
                             (Input.GetTouch(0).phase == TouchPhase.Stationary))
                    {
                        Input_clickMove(Input.GetTouch(0).position);
                    }
                    else
                        if ((Input.GetTouch(0).phase == TouchPhase.Ended) ||
                                (Input.GetTouch(0).phase == TouchPhase.Canceled))
                        {
                            Input_ClickUp(Input.GetTouch(0).position);
                        }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                Input_ClickDown(Input.mousePosition);
            }
            else if (Input.GetMouseButton(0))
            {
                Input_clickMove(Input.mousePosition);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                Input_ClickUp(Input.mousePosition);
            }

        }

        if (false == m_isNeedMove)
            return;

        // Once a drag has started, m_time counts down every frame, whether the pointer is pressed
        // or not.
        m_time -= Time.deltaTime;

        if (false == m_isPressed)
        {
            // Example: press, drag for 0.3 s and release; for the remaining 0.5 s or so each frame
            // sends m_preDir.normalized * 10, and then nothing is sent until the next press.
            if (0 < m_time)
            {
                for (int i = 0; i < touchEventList.Count; ++i)
                {
                    touchEventList[i](m_preDir.normalized * 10.0f);
                } 
            }
            return;
        }

        for (int i = 0; i < touchEventList.Count; ++i)
        {
            // Each listener gets this frame's delta. For example, a pointer moving from (100,200)
            // to (110,200) sends (10,0), which is also kept as m_preDir for the follow-through.
            touchEventList[i](m_preDir = m_touchPos-m_startPos);
        } 

        // Moving the start point forward makes the next frame's vector a per-frame delta rather
        // than the total drag.
        m_startPos = m_touchPos;
    }
}
