/*
 * Gives a play-field object a Mover, made on first use over its own transform, that reads its
 * world position, and a Model whose size starts at 1.
 */
using UnityEngine;

/// <summary>
/// Something on the play field: where it is and how big.
/// </summary>
public class EntityBase : MonoBehaviour
{
    public class Mover
    {
        private Transform m_transform;

        public Mover(Transform _transform)
        {
            m_transform = _transform;
        }

        /// <summary>
        /// Read from the transform on every call, so it follows moves without being refreshed.
        /// </summary>
        public Vector3 getPos { get { return m_transform.position; } }
    }

    public class Model
    {
        public float getSize = 1.0f;
    }

    private Mover m_mover;
    private Model m_model = new Model();

    public Mover getMover
    {
        get
        {
            if (null == m_mover)
                m_mover = new Mover(transform);

            return m_mover;
        }
    }

    public Model getModel { get { return m_model; } }
}
