using IFSCL.Programs.Web;
using IFSCL.RealWorld.Inventory;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IFSCL
{
    public class ResultBloc : MonoBehaviour
    {
        public ResultBloc(string _nameTxt, string _valueTxt)
        {
            if (this.nameTxt != null)
            {
                this.nameTxt.text = _nameTxt;
            }
            if (this.valueTxt != null)
            {
                this.valueTxt.text = _valueTxt;
            }
        }

        /// <summary>
        /// Both labels are written by the constructor only when they already reference existing
        /// TextMeshPro components.
        /// </summary>
        public TextMeshProUGUI nameTxt;
        public TextMeshProUGUI valueTxt;

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
