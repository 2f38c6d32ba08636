// Stand-in for the PathCreation package's PathCreation.PathCreator: holds a BezierPath and the VertexPath made from it.
using UnityEngine;

namespace PathCreation
{
    public class PathCreator : MonoBehaviour
    {
        BezierPath m_bezierPath;
        VertexPath m_path;

        public BezierPath bezierPath
        {
            get => m_bezierPath;
            set
            {
                m_bezierPath = value;
                m_path = null;
            }
        }

        public VertexPath path
        {
            get
            {
                if (m_path == null && m_bezierPath != null)
                {
                    m_path = new VertexPath(m_bezierPath, transform);
                }
                return m_path;
            }
        }
    }
}
