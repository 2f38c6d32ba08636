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
            this.nameTxt.text = _nameTxt;
            this.valueTxt.text = _valueTxt;
        }

        /// <summary>
        /// Both labels are read through by the constructor, so they must reference existing
        /// TextMeshPro components first.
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
