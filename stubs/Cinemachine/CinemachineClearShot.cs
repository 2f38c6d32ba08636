// Stand-in for Cinemachine's Cinemachine.CinemachineClearShot: chooses among its child cameras the live one
// (the active one of highest priority); blends are kept values.
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineClearShot : CinemachineVirtualCameraBase
    {
        Transform m_LookAt;
        Transform m_Follow;
        public CinemachineBlendDefinition m_DefaultBlend = new CinemachineBlendDefinition(CinemachineBlendDefinition.Style.EaseInOut, 2f);
        public CinemachineBlenderSettings m_CustomBlends;

        public override Transform LookAt
        {
            get => m_LookAt;
            set => m_LookAt = value;
        }

        public override Transform Follow
        {
            get => m_Follow;
            set => m_Follow = value;
        }

        /// <summary>The virtual cameras on the direct children of this object.</summary>
        public CinemachineVirtualCameraBase[] ChildCameras
        {
            get
            {
                var list = new List<CinemachineVirtualCameraBase>();
                foreach (Transform child in transform)
                {
                    var cam = child.GetComponent<CinemachineVirtualCameraBase>();
                    if (cam != null)
                    {
                        list.Add(cam);
                    }
                }
                return list.ToArray();
            }
        }

        public ICinemachineCamera LiveChild => Highest(ChildCameras);
    }
}
