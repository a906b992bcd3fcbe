/*
 * Moves a float toward a target at a constant rate. SetTarget stores the target and derives a
 * speed and a direction. Each Update call then moves the value by speed times Time.deltaTime and
 * snaps it to the target when it overshoots. The owner must call Update every frame for the value
 * to move.
 */
using UnityEngine;

public class TargetValue
{
    private float m_targetValue = 0.0f;
    private float m_value = 0.0f;
    private float m_fSpeed = 1.0f;

    private float m_fTime = 1.5f;

    private bool m_movePlus = true;

    //---------------------------------------------
    public TargetValue()
    {
        // Value and target both start at 0, so the speed computed here comes out 0.
        SetTime(m_fTime);
    }

    //---------------------------------------------
    public bool isMoveing
    {
        get
        {
            // Exact float equality works here because Update snaps the value onto the target when
            // it arrives.
            return ((getTarget != getValue) ? true : false);
        }
    }
    //---------------------------------------------
    public void Reset()
    {
        m_targetValue = 0.0f;
        m_value = 0.0f;
    }

    public void SetSpeed(float _speed)
    {
        m_fSpeed = Mathf.Abs(_speed);
    }

    //---------------------------------------------
    public void SetTime(float _time)
    {
        m_fTime = _time;

        // Speed is the absolute distance multiplied by m_fTime, and it is recomputed only here and
        // in SetTarget.
        SetSpeed((m_targetValue - m_value) * m_fTime);
    }

    public void SetTarget(float _target)
    {
        m_targetValue = _target;

        // Example: with value 0, target 10 and m_fTime 1.5, the speed is 15 per second, so the
        // value arrives in about 0.67 seconds; the comparison below sets the direction.
        SetSpeed((m_targetValue - m_value)*m_fTime);

        if (m_targetValue > m_value)
        {
            m_movePlus = true;
        }
        else
        {
            m_movePlus = false;
        }
    }

    public float getValue
    {
        get
        {
            return m_value;
        }
    }

    //---------------------------------------------
    public float getTarget
    {
        get
        {
            return m_targetValue;
        }
    }

    //---------------------------------------------
    public void SetValue(float _value)
    {
        // SetValue recomputes neither speed nor direction, so a value set past the target is
        // clamped onto it on the next Update.
        m_value = _value;
    }

    //-----------------------------------
    public void Update()
    {
        if (m_targetValue == m_value)
            return;

        if (m_movePlus)
        {
            m_value += m_fSpeed * Time.deltaTime;
            if (m_targetValue < m_value)
            {
                m_value = m_targetValue;
            }
        }
        else
        {
            m_value -= m_fSpeed * Time.deltaTime;
            if (m_targetValue > m_value)
            {
                m_value = m_targetValue;
            }
        }
    }
}
